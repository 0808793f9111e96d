/*
 * Reads one patient row as a read-only record and adds unmapped, in-memory state for review flags,
 * order flags, med pass pre-selection and per-time-slot completion. The full business Patient
 * loads lazily through Patient or LocalPatient and is cached on the instance. Completion per time
 * slot is computed from pick lists and cached. Once subscribed, a pick list item status change for
 * this patient clears that cache. RegisterState carries both the mapped and the unmapped fields
 * across mobile serialization and restores the event subscription.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Enums;
using Biz = DortaRex.GalsaNex.Objects.Business;
using BizSecurity = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[ClassAttribute(Table = "tblPatient", Lazy = false)]
	[Serializable]
	public class PatientInfo : ReadOnlyBase<PatientInfo>, ICartXrefRecord, IPatientReviewInfo
	{

		/// <summary>
		/// Becomes true when this instance subscribes to PickListItem.StatusChanged, so
		/// RememberMedPassCompleted subscribes it only once.
		/// </summary>
		bool _pickItemEventSetup;

		/// <summary>
		/// These review flags are not mapped. They start at their initializers after a fetch, are
		/// set by callers, and travel only through RegisterState.
		/// </summary>
		string _reviewNotes = null;
		bool _needsAcknowledgement = false;
		bool _needsReview = false;
		bool _hasNewOrders = false;
		bool _hasChangedOrders = false;
		bool _hasOrdersNeedsReview = false;
		bool _reviewEnabled = false;

		/// <summary>
		/// Cached business objects: _patient is filled by Patient or by the LocalPatient fallback,
		/// and _localPatient comes from GetLocal. When _patient is set, both PatientRedFlagged and
		/// LocalPatient use it first.
		/// </summary>
		Biz.Patient _patient;
		Biz.Patient _localPatient;
		/// <summary>
		/// Set only by GetFictivePatientInfo; when not null it replaces the built name in
		/// PatientFullName.
		/// </summary>
		string _fictiveName = null;
		/// <summary>
		/// Completion result per time slot, filled by TodaysMedPassCompleted or
		/// RememberMedPassCompleted and cleared by PickListItemStatusChanged.
		/// </summary>
		MobileDictionary<MedPassTimeSlot, bool> _medPassComplete = new MobileDictionary<MedPassTimeSlot, bool>();
		/// <summary>
		/// The pre-selection and the explicit pre-select user are read together by PreSelectUser,
		/// IsPreSelected and IsPreSelectionAvailToCurrentUser.
		/// </summary>
		MedPassSelectedItemInfo _medPassSelection;
		string _preselectedByUser = null;
		bool _patientFlagged;


		/// <summary>
		/// When a new row is saved, NHibernate generates the key with its guid.comb generator.
		/// </summary>
		[IdAttribute(
			1,
			Name = "_patientGUID",
			Column = "PatientGUID",
			Type = "Guid",
			UnsavedValue = "{00000000-0000-0000-0000-000000000000}",
			Access = "field"
			)]
		[GeneratorAttribute(2, Class = "guid.comb")]
		Guid
			_patientGUID;


		[PropertyAttribute(
			3,
			Name = "_alcId",
			Column = "AssistedLivingCenterId",
			Type = "Int32",
			Access = "field"
			)]
		int
			_alcId;


		[PropertyAttribute(
			Column = "FName",
			Type = "String",
			Length = 50,
			Access = "field"
			)]
		string _firstName = "";


		[PropertyAttribute(
			Column = "LName",
			Type = "String",
			Length = 50,
			Access = "field"
			)]
		string _lastName = "";


		[PropertyAttribute(
			4,
			Column = "RoomNumber",
			Type = "String",
			Length = 10,
			Access = "field"
			)]
		string _roomNumber = null;


		[PropertyAttribute(
			5,
			Column = "NickName",
			Type = "String",
			Length = 30,
			Access = "field"
			)]
		string _nickName = null;


		/// <summary>
		/// Raw image bytes; Picture decodes them on every read.
		/// </summary>
		[PropertyAttribute(
			6,
			Column = "Picture",
			Type = "BinaryBlob",
			Access = "field"
			)]
		byte[] _picture = null;


		[PropertyAttribute(
			7,
			Column = "Allergies",
			Type = "String",
			Length = 1000,
			Access = "field"
			)]
		string _allergies;


		[PropertyAttribute(
			8,
			Column = "Diagnoses",
			Type = "String",
			Length = 250,
			Access = "field"
			)]
		string _diagnoses;


		[PropertyAttribute(
			9,
			Column = "PharmacyPatientCode",
			Type = "String",
			Length = 30,
			Access = "field"
		)]
		string _pharmacyPatientCode;


		[PropertyAttribute(
			9,
			Column = "PharmacyALCCode",
			Type = "String",
			Length = 30,
			Access = "field"
			)]
		string _pharmacyFacilCode;


		[PropertyAttribute(
			9,
			Column = "FacilityPatientCode",
			Type = "String",
			Length = 30,
			Access = "field"
			)]
		string _facilityPatientCode;


		/// <summary>
		/// Nullable in the table; CartGuid turns a missing cart into Guid.Empty.
		/// </summary>
		[PropertyAttribute(
			9,
			Column = "CartGUID",
			Type = "Guid",
			Access = "field",
			NotNull = false
			)]
		Guid? _cartGUID;


		/// <summary>
		/// NHibernate's YesNo type stores the flag as a Y/N character column.
		/// </summary>
		[PropertyAttribute(
			10,
			Column = "IsActive",
			Type = "YesNo",
			Access = "field"
			)]
		bool _isActive;


		/// <summary>
		/// Stored as a non-nullable DateTime; ArrivalDate and DepartureDate turn a SmartDate-empty
		/// value into null.
		/// </summary>
		[PropertyAttribute(
			11,
			Column = "ArrivalDate",
			Type = "DateTime",
			Access = "field"
			)]
		DateTime _arrivalDate;


		[PropertyAttribute(
			12,
			Column = "DepartureDate",
			Type = "DateTime",
			Access = "field"
			)]
		DateTime _departureDate;


		[PropertyAttribute(
			Column = "IsActiveAtPharmacy",
			Type = "YesNo",
			Access = "field",
			NotNull = false
			)]
		bool? _activeAtPharmacy;


		[PropertyAttribute(
			Column = "DateOfBirth",
			Type = "DateTime",
			Access = "field"
			)]
		DateTime _dateOfBirth;


		[PropertyAttribute(
			Column = "TreatmentCartGUID",
			Type = "Guid",
			Access = "field",
			NotNull = false
			)]
		Guid? _TreatCartGUID;


		[PropertyAttribute(
			Column = "ADLCartGUID",
			Type = "Guid",
			Access = "field",
			NotNull = false
			)]
		Guid? _AdlCartGUID;


		[PropertyAttribute(
			Column = "AltCartGUID",
			Type = "Guid",
			Access = "field",
			NotNull = false
			)]
		Guid? _altCartGUID;


		[PropertyAttribute(
			Column = "PhysicalID",
			Type = "String",
			Length = 2000,
			Access = "field"
			)]
		string _physicalID = null;


		/// <summary>
		/// Serialized package data kept as text; MedPackageList parses it on each read.
		/// </summary>
		[PropertyAttribute(
			Column = "MedPackageData",
			Type = "StringClob",
			Access = "field"
			)]
		string _medPackData;


		[PropertyAttribute(
			Column = "CodeStatus",
			Type = "String",
			Length = 50,
			Access = "field",
			NotNull = false
		)]
		string _codeStatus;


		/// <summary>
		/// Stored as text; PresenceCode parses it and derives the value for a stub code.
		/// </summary>
		[PropertyAttribute(
			Column = "PresenceCode",
			Type = "String",
			Length = 50,
			Access = "field",
			NotNull = false
		)]
		string _presenceCode;


		[PropertyAttribute(
			Column = "TrackBowelHealth",
			Type = "Boolean",
			Access = "field"
			)]
		bool _trackBowelHealth;

		[PropertyAttribute(
			Column = "LevelOfPPERequired",
			Type = "String",
			Length = 50,
			Access = "field",
			NotNull = false
			)]
		string _ppeRequired;


		public Guid PatientGUID {
			get { return _patientGUID; }
			set { _patientGUID = value; }
		}


		public string FirstName {
			get { return _firstName; }
			set { _firstName = value; }
		}


		public string LastName {
			get { return _lastName; }
			set { _lastName = value; }
		}


		protected override object GetIdValue()
		{
			return _patientGUID;
		}


		public string RoomNumber {
			get { return _roomNumber; }
			set {
				_roomNumber = value;
			}
		}


		public string NickName {
			get { return _nickName; }
		}


		/// <summary>
		/// Builds a new Image from the stored bytes on each call and returns null when no picture
		/// is loaded.
		/// </summary>
		public System.Drawing.Image Picture {
			get { 
				if (_picture != null)
					return Image.FromStream(new MemoryStream(_picture));

				return null;
			}
		}


		public string Allergies {
			get { return _allergies;}
		}


		public string Diagnoses{
			get { return _diagnoses;}
		}


		public string PharmacyPatientCode { 
			get { return _pharmacyPatientCode;} 
		}


		public string PharmacyFacilCode {
			get { return _pharmacyFacilCode; } 
		}


		public string FacilityPatientCode { 
			get { return _facilityPatientCode; } 
		}


		public string ReviewNotes {
			get { return _reviewNotes; }
		}


		public void SetReviewNotes(string newNotes)
		{
			_reviewNotes = newNotes;
		}


		public bool NeedsAcknowledgement {
			get { return _needsAcknowledgement; }
			set { _needsAcknowledgement = value; }
		}


		public bool NeedsReview {
			get { return _needsReview; }
			set { _needsReview = value; }
		}


		/// <summary>
		/// When the full patient is cached, its NeedsReview wins and the value from the setter is
		/// not read. Otherwise the setter's value is returned.
		/// </summary>
		public bool PatientRedFlagged {
			get {
				if (_patient != null) {
					return _patient.NeedsReview;
				}
				else {
					return _patientFlagged;
				}
			}
			set { _patientFlagged = value; }
		}


		public bool HasNewOrders {
			get { return _hasNewOrders; }
			set { _hasNewOrders = value; }
		}


		public bool HasChangedOrders {
			get { return _hasChangedOrders; }
			internal set { _hasChangedOrders = value; }
		}


		public bool HasOrdersNeedsReview {
			get { return _hasOrdersNeedsReview; }
			set { _hasOrdersNeedsReview = value; }
		}

		public bool ReviewEnabled {
			get { return _reviewEnabled; }
			set { _reviewEnabled = value; }
		}


		public void SetMedPassSelection(MedPassSelectedItemInfo info)
		{
			_medPassSelection = info;
		}


		public void SetPreselectFlag(string user)
		{
			_preselectedByUser = user;
		}


		public void ClearPreSelectFlag()
		{
			_preselectedByUser = null;
			_medPassSelection = null;
		}


		/// <summary>
		/// The explicit pre-select user comes first, then the selection's EnteredBy, then an empty
		/// string. An expired selection still supplies its EnteredBy here until ClearPreSelectFlag
		/// removes it.
		/// </summary>
		public string PreSelectUser {
			get { 
				return _preselectedByUser ?? (_medPassSelection != null ? _medPassSelection.EnteredBy : "");
			}
		}


		/// <summary>
		/// An expired selection counts as not pre-selected.
		/// </summary>
		public bool IsPreSelected {
			get { return (_medPassSelection != null && !_medPassSelection.IsExpired); }
		}


		public bool IsPreSelectionAvailToCurrentUser {
			get { 
				// With no selection, every user may pre-select.
				if (_medPassSelection == null) {
					return true;
				}
				return _medPassSelection.IsAvailableToCurrentUser; 
			}
		}

		#region "ICartXrefRecord Implementation"

		public Guid CartGuid {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _cartGUID ?? Guid.Empty; }
			set { _cartGUID = value; }
		}


		public Guid? AltCartGuid {
			get { return _altCartGUID; }
		}


		public Guid? TreatmentCartGuid {
			get { return _TreatCartGUID; }
		}


		public Guid? AdlCartGuid {
			get { return _AdlCartGUID; }
		}


		public DateTime? ArrivalDate {
			get {
				// Returns null when SmartDate treats the stored value as empty, otherwise the
				// stored date.
				var smartDate = new SmartDate(_arrivalDate);
				return smartDate.IsEmpty ? null : (DateTime?) _arrivalDate;
			}
		}


		public DateTime? DepartureDate {
			get {
				var smartDate = new SmartDate(_departureDate);
				return smartDate.IsEmpty ? null : (DateTime?) _departureDate;
			}
		}


		public DateTime DateOfBirth {
			get { return _dateOfBirth; }
		}

		#endregion

		public Biz.Patient Patient {
			get {
				// The first access fetches the patient by GUID; later accesses return the cached
				// object until ResetPatien replaces it.
				if (_patient == null) {
					_patient = Biz.Patient.Get(PatientGUID);
				}
				return _patient;
			}
		}


		public Biz.Patient LocalPatient {
			get {
				// Lookup order: the cached full patient, the cached local patient, then GetLocal.
				// If GetLocal throws any exception, the full patient is fetched and cached in
				// _patient instead. That also switches PatientRedFlagged to that patient's
				// NeedsReview.
				if (_patient != null) {
					return _patient;
				}

				if (_localPatient != null)
					return _localPatient;

				try {
					_localPatient = Biz.Patient.GetLocal(PatientGUID);
					return _localPatient;
				}
				catch (Exception) {
					_patient = Biz.Patient.Get(PatientGUID);
					return _patient;
				}
			}
		}


		public void ResetPatien(Biz.Patient patient = null)
		{
			// With no argument this clears the cache, so the next Patient read fetches again.
			// _localPatient is left untouched.
			_patient = patient;
		}


		public string PatientFullName {
			get {
				if (_fictiveName == null) {
					// Builds the name as "LastName, FirstName", while PatientFirstLast gives
					// "FirstName LastName".
					return LastName + ", " + FirstName;
				}
				return _fictiveName;
			}
		}


		public string PatientFirstLast {
			get {
                return FirstName + " " + LastName;
			}
		}


		public static PatientInfo GetFictivePatientInfo(string fictiveName)
		{
			// Makes a placeholder with only a display name: there is no database call, and every
			// mapped field keeps its initializer or default.
			PatientInfo patientInfo = new PatientInfo();
			patientInfo._fictiveName = fictiveName;
			return patientInfo;
		}


		private PatientInfo()
		{
			// require use of factory methods

		}


		internal static PatientInfo Get(Guid patientGuid)
		{
			// Fetches through the data portal by identity, with Biz.Patient as the criteria type
			// and the patient GUID as the key.
			return DataPortal.Fetch<PatientInfo>(
				new IdentityCriteria(
					typeof(Biz.Patient),
					patientGuid)
				);
		}


		public string PhysicalID {
			get { return _physicalID; }
		}


		public bool IsActive {
			get { return _isActive; }
			set { _isActive = value; }
		}


		public bool? IsActiveAtPharmacy {
			get { return _activeAtPharmacy; }
		}


		public bool CanView {
			get { 
				// CanView, CanEdit and IsAllowed each ask the logged-in user about a right on this
				// specific patient.
				return BizSecurity.UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewResidents, this);
			}
		}


		public bool CanEdit {
			get { 
				return BizSecurity.UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidents, this);
			}
		}


		public bool IsAllowed(SecurityRight right)
		{
			return BizSecurity.UserIdentity.LoggedInUser.IsAllowed(right, this);
		}


		public Biz.MedPackItemList MedPackageList {
			// A new list is parsed on every access, so changes made to it are not written back to
			// _medPackData.
			get { return new Biz.MedPackItemList(_medPackData); }
		}


		public Biz.PPERequired PPERequired {
			get { return Biz.PPERequiredHelper.PPERequiredFromString(_ppeRequired); }
		}


		public Biz.PickList GetPickList(
			bool altMedCartEnabled,
			Guid slotGUID,
			DateTime startTime,
			DateTime endTime,
			int includeDCDaysBack)
		{
			return Biz.PickList.GetForPatient(
				_patientGUID,
				slotGUID,
				altMedCartEnabled,
				startTime,
				endTime,
				includeDCDaysBack,
				Biz.PickList.TypeFilter.ALL);

		}


		public bool TodaysMedPassCompleted(MedPassTimeSlot timeSlot, bool altMedCartEnabled)
		{
			// Computes once per slot over today's window for that slot, with no discontinued-days
			// lookback. The result is true only when every pick item is completed, so an empty
			// pick list counts as completed. The value stays cached until
			// PickListItemStatusChanged clears it or RememberMedPassCompleted overwrites it.
			if (!_medPassComplete.ContainsKey(timeSlot)) {
				var completed = true;
				foreach (var item in GetPickList(altMedCartEnabled, timeSlot.GUID,timeSlot.TodayStartTime,timeSlot.TodayEndTime,0)) {
					if (!item.Completed) {
						completed = false;
					}
				}
				_medPassComplete[timeSlot] = completed;
			}

			return _medPassComplete[timeSlot];
		}


		/// <summary>
		/// Used to 'fake out' the patient group icons for home orders.
		/// </summary>
		internal void RememberMedPassCompleted(MedPassTimeSlot timeSlot, bool completed)
		{
			_medPassComplete[timeSlot] = completed;
			// Subscribing means a later status change for this patient also clears the remembered
			// value, together with every other cached slot. PickListItem.StatusChanged is raised
			// on the type, so while subscribed it holds a reference to this instance.
			if (!_pickItemEventSetup) {
				Biz.PickListItem.StatusChanged += PickListItemStatusChanged;
				_pickItemEventSetup = true;
			}
		}


		private void PickListItemStatusChanged(Biz.PickListItem sender)
		{
			// Events for other patients are ignored; a match clears the cache for all slots, not
			// just one.
			if (sender.PatientGUID == PatientGUID) {
				_medPassComplete.Clear();
			}
		}


		internal void ClearPicture()
		{
			_picture = null;
		}


		public Biz.CodeStatus CodeStatus => Biz.CodeStatusHelper.CodeStatusFromString(_codeStatus);


		public PresenceStatusCode PresenceCode {
			// Stores the enum name as text, so writing Stub still reads back as the value derived
			// from the active flag.
			set { _presenceCode = value.ToString(); }
			get {
				var code = PresenceStatusCodeHelper.StatusFromString(_presenceCode);
				// A stub presence code is derived from the active flag: active means in facility,
				// otherwise discharged.
				if (code == PresenceStatusCode.Stub) {
					code = _isActive ? PresenceStatusCode.InFacility : PresenceStatusCode.Discharged;
				}
				return code;
			}
		}


		public bool IsOutOfFacility => 
			!PresenceStatusCodeHelper.IsInFacility(PresenceCode) && _isActive;


		public bool TrackBowelHealth => _trackBowelHealth;


		public int Age => PatientHelper.CalculateAge(_dateOfBirth);


		public Guid PatientId => PatientGUID;


		public IEnumerable<Guid> GetAllCartIDs()
		{
			// The order is primary, alternate, treatment and ADL cart; null carts are skipped. The
			// array is built at call time, so later field changes do not affect the returned
			// sequence.
			return new Guid?[]{
					_cartGUID,
					_altCartGUID,
					_TreatCartGUID,
					_AdlCartGUID
				}.Where(x => x != null).Select(x => x.Value);
		}


		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			// One method serves both directions: getState selects whether each field is written to
			// info or read back from it.
			base.RegisterState(info, getState);

			GetOrSet(info, nameof(_hasNewOrders), ref _hasNewOrders, getState);
			GetOrSet(info, nameof(_medPassComplete), ref _medPassComplete, getState);
			GetOrSet(info, nameof(_pickItemEventSetup), ref _pickItemEventSetup, getState);
			// After the flag is restored, removing the handler before adding it leaves exactly one
			// subscription, whether or not this instance was already subscribed. Removing a
			// handler that is not attached does nothing.
			if (_pickItemEventSetup) {
				Biz.PickListItem.StatusChanged -= PickListItemStatusChanged;
				Biz.PickListItem.StatusChanged += PickListItemStatusChanged;
			}
			GetOrSet(info, nameof(_reviewNotes), ref _reviewNotes, getState);
			GetOrSet(info, nameof(_needsAcknowledgement), ref _needsAcknowledgement, getState);
			GetOrSet(info, nameof(_needsReview), ref _needsReview, getState);
			GetOrSet(info, nameof(_hasChangedOrders), ref _hasChangedOrders, getState);
			GetOrSet(info, nameof(_hasOrdersNeedsReview), ref _hasOrdersNeedsReview, getState);
			GetOrSet(info, nameof(_reviewEnabled), ref _reviewEnabled, getState);
			GetOrSet(info, nameof(_patient), ref _patient, getState);
			GetOrSet(info, nameof(_localPatient), ref _localPatient, getState);
			GetOrSet(info, nameof(_fictiveName), ref _fictiveName, getState);
			GetOrSet(info, nameof(_medPassSelection), ref _medPassSelection, getState);
			GetOrSet(info, nameof(_preselectedByUser), ref _preselectedByUser, getState);
			GetOrSet(info, nameof(_patientFlagged), ref _patientFlagged, getState);
			GetOrSet(info, nameof(_patientGUID), ref _patientGUID, getState);
			GetOrSet(info, nameof(_alcId), ref _alcId, getState);
			GetOrSet(info, nameof(_roomNumber), ref _roomNumber, getState);
			GetOrSet(info, nameof(_nickName), ref _nickName, getState);
			GetOrSet(info, nameof(_picture), ref _picture, getState);
			GetOrSet(info, nameof(_allergies), ref _allergies, getState);
			GetOrSet(info, nameof(_diagnoses), ref _diagnoses, getState);
			GetOrSet(info, nameof(_pharmacyPatientCode), ref _pharmacyPatientCode, getState);
			GetOrSet(info, nameof(_pharmacyFacilCode), ref _pharmacyFacilCode, getState);
			GetOrSet(info, nameof(_facilityPatientCode), ref _facilityPatientCode, getState);
			GetOrSet(info, nameof(_cartGUID), ref _cartGUID, getState);
			GetOrSet(info, nameof(_isActive), ref _isActive, getState);
			GetOrSet(info, nameof(_arrivalDate), ref _arrivalDate, getState);
			GetOrSet(info, nameof(_departureDate), ref _departureDate, getState);
			GetOrSet(info, nameof(_activeAtPharmacy), ref _activeAtPharmacy, getState);
			GetOrSet(info, nameof(_dateOfBirth), ref _dateOfBirth, getState);
			GetOrSet(info, nameof(_firstName), ref _firstName, getState);
			GetOrSet(info, nameof(_lastName), ref _lastName, getState);
			GetOrSet(info, nameof(_TreatCartGUID), ref _TreatCartGUID, getState);
			GetOrSet(info, nameof(_AdlCartGUID), ref _AdlCartGUID, getState);
			GetOrSet(info, nameof(_altCartGUID), ref _altCartGUID, getState);
			GetOrSet(info, nameof(_physicalID), ref _physicalID, getState);
			GetOrSet(info, nameof(_medPackData), ref _medPackData, getState);
			GetOrSet(info, nameof(_codeStatus), ref _codeStatus, getState);
			GetOrSet(info, nameof(_presenceCode), ref _presenceCode, getState);
			GetOrSet(info, nameof(_trackBowelHealth), ref _trackBowelHealth, getState);
			GetOrSet(info, nameof(_ppeRequired), ref _ppeRequired, getState);
		}
	}


}
