/*
 * Maps one row of tblTreatmentReorder, a reorder request tied to a treatment by TreatmentGUID, and
 * the editable list of such rows for a single treatment. Most child values are read and written
 * through the base class's GetPropertyValue/SetPropertyValue. The status is kept as a text code
 * and turned into ReorderStatus by ReorderStatusFromString. The list is fetched by filtering on
 * TreatmentGuid and then keeps that GUID, so Add creates children linked to the same treatment.
 * Both classes copy their fields in RegisterState, and the child also carries its cached contact.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;

using NHibernate;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [global::NHibernate.Mapping.Attributes.Class(0, Table = "tblTreatmentReorder", Lazy = false)]
	[OfflineClass(CanFetch = false)]
    public class TreatmentReorder : BusinessBase<TreatmentReorder>
    {
        /// <summary>
        /// Get the primary key value
        /// </summary>
        protected override object GetIdValue()
        {
            return _GUID;
        }
        #region Business Methods

        #region Property Definitions

        /// <summary>
        /// The id is mapped with field access, and the guid.comb generator fills it when NHibernate
        /// inserts a new row, so Create never sets it.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Id(Name="_GUID", Type="Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Column="GUID", Access="field")]
		[Generator(1, Class="guid.comb")]
		protected Guid _GUID;

		/// <summary>
		/// NHibernate uses this Version column for optimistic concurrency; 0 is declared as the
		/// unsaved value of a new object.
		/// </summary>
		[Version(Name="_recordVersion", Access="field", Column="Version", Type="Int32", UnsavedValue="0")]
		private int _recordVersion = 0;

		[Property(Column="TreatmentGUID", Type="Guid", Access="field")]
		private Guid _treatmentGUID = Guid.Empty;

		[Property(Column="EnteredDateTime", Type="DateTime", Access="field")]
		private DateTime _enteredDateTime = DateTime.MinValue;

		/// <summary>
		/// Nullable, so a reorder that has not been completed stores no completion time.
		/// </summary>
		[Property(Column="CompletedDateTime", Type="DateTime", Access="field", NotNull=false)]
		private DateTime? _completedDateTime = null;

		[Property(Column="RequestNotes", Type="String", Length=2000, Access="field")]
		private string _requestNotes;

		/// <summary>
		/// Holds the enum name written by the Status setter, up to 20 characters, and is parsed
		/// back by ReorderStatusFromString.
		/// </summary>
		[Property(Column="StatusCode", Type="String", Length=20, Access="field")]
		private string _statusCode;

		[Property(Column="StatusDetails", Type="String", Length=1000, Access="field")]
		private string _statusDetails;

        [Property(Column = "ContactId", Type = "Int32", Access = "field")]
        private int _contactID = 0;

        [Property(Column = "ReorderQty", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _reorderQty = null;
        #endregion

        #region Associated Property Definitions
        /// <summary>
        /// Not mapped: a cache of the contact looked up from _contactID, filled by Contact and
        /// cleared by the ContactId setter.
        /// </summary>
        private UserInfo_Name _contact;
        #endregion

        #region Public Properties

        /// <summary>
        /// Has no setter, so the id changes only through NHibernate's field access or
        /// RegisterState.
        /// </summary>
        public Guid GUID
        {
            get { return _GUID; }
        }

        public Guid TreatmentGUID
		{
			// Each accessor is marked NoInlining, so it keeps its own stack frame when it calls
			// the base helpers; ReorderQty's accessors lack the attribute and pass the property
			// name explicitly instead.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetPropertyValue<Guid>(_treatmentGUID); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue<Guid>(ref _treatmentGUID, value); }
		}

		public DateTime EnteredDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetPropertyValue<DateTime>(_enteredDateTime); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue<DateTime>(ref _enteredDateTime, value); }
		}

		public DateTime? CompletedDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetPropertyValue<DateTime?>(_completedDateTime); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue<DateTime?>(ref _completedDateTime, value); }
		}

        /// <summary>
        /// The setter stores value.ToString(), such as "SentToPharmacy", and the getter parses it
        /// back, so every named value round-trips.
        /// </summary>
        public ReorderStatus Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ReorderStatusFromString(GetPropertyValue<string>(_statusCode)); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue<string>(ref _statusCode, value.ToString());}
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces. A null stored code is read as None.
        /// </summary>
        public static ReorderStatus ReorderStatusFromString(string status)
        {
            // Input is trimmed and upper-cased before matching: " sentToPharmacy " becomes
            // "SENTTOPHARMACY" and returns SentToPharmacy.
            switch ((status ?? string.Empty).Trim().ToUpper())
            {
                case "NONE":
                    return ReorderStatus.None;

                // Both codes map to Requested, and the next write through the Status setter stores
                // "Requested".
                case "ENTERED":
                case "REQUESTED":
                    return ReorderStatus.Requested;

                case "SENTTOPHARMACY":
                    return ReorderStatus.SentToPharmacy;

                case "RECEIVEDBYPHARMACY":
                    return ReorderStatus.ReceivedByPharmacy;

                case "REJECTED":
                    return ReorderStatus.Rejected;

                case "FILLED":
                    return ReorderStatus.Filled;
                case "FILLEDBYOTHERPHARM":
                    return ReorderStatus.FilledByOtherPharm;
                case "INWORK":
                    return ReorderStatus.InWork;

                // Other text, such as a numeric string, goes untrimmed to Enum.TryParse with
                // ignoreCase true; on failure TryParse leaves ret at the enum's default value.
                default:
                    ReorderStatus ret = ReorderStatus.None;
                    Enum.TryParse(status, true, out ret);
                    return ret;
            }
        }

        public string StatusDetails
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<string>(_statusDetails); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue<string>(ref _statusDetails, value); }
        }

        public int ContactId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<int>(_contactID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _contactID) _contact = null; SetPropertyValue<int>(ref _contactID, value); }
        }

        public string RequestNotes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<string>(_requestNotes); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _requestNotes, value); }
        }

        public UserInfo_Name Contact
        {
            get
            {
                // A contact id of 0 means no contact is set, so Contact returns null without a
                // lookup. Once loaded, the contact is cached until ContactId is set to a
                // different id.
                if (_contact == null && _contactID != 0)
                {
                    // The cache is tested only for null, so if Get returns null the lookup is
                    // repeated on each read.
                    _contact = UserInfo_Name.Get(_contactID);
                }
                return _contact;
            }
        }

        public decimal? ReorderQty
        {
            // Unlike the other properties, the getter reads the field directly, and the setter
            // names the property explicitly.
            get { return _reorderQty; }
            set 
            { 
                SetPropertyValue<decimal?>(ref _reorderQty, value, "ReorderQty"); 
            }
        }
        #endregion

        #region Validation Rules
        /// <summary>
        /// No rules are added, so this class brings no validation of its own.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// MarkNew flags the object as new so that saving inserts it. The treatment GUID is written
        /// to the field directly, bypassing SetPropertyValue. All other fields keep their initial
        /// values; for example, EnteredDateTime stays at DateTime.MinValue.
        /// </summary>
        public static TreatmentReorder Create(Guid treatmentGUID)
        {
            var obj = new TreatmentReorder();
            obj.MarkNew();
            obj._treatmentGUID = treatmentGUID;
            return obj;
        }

        /// <summary>
        /// Loads a single reorder by its id through DataPortal, using IdentityCriteria for this
        /// type.
        /// </summary>
        public static TreatmentReorder Get(Guid reorderGuid)
        {
            var crit = new IdentityCriteria(typeof(TreatmentReorder), reorderGuid);
            return DataPortal.Fetch<TreatmentReorder>(crit);
        }

        #endregion

        #region Mobile Object
        /// <summary>
        /// Get and restore field data.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="getState">True to get, False to restore.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The base state goes first, then each field under its own key; getState true copies
            // the values out and false restores them. A field added to the class needs an entry
            // here, or it is lost when the object is serialized.
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_enteredDateTime", ref _enteredDateTime, getState);
            GetOrSet(info, "_completedDateTime", ref _completedDateTime, getState);
            GetOrSet(info, "_requestNotes", ref _requestNotes, getState);
            GetOrSet(info, "_statusCode", ref _statusCode, getState);
            GetOrSet(info, "_statusDetails", ref _statusDetails, getState);
            GetOrSet(info, "_contactID", ref _contactID, getState);
            GetOrSet(info, "_reorderQty", ref _reorderQty, getState);
            // The cached contact travels with the object, so it does not need to be looked up
            // again after a round trip.
            GetOrSet(info, "_contact", ref _contact, getState);
        }
        #endregion
        #endregion
    }
	[Serializable]
	[OfflineClass(CanFetch = false)]
	public class TreatmentReorders : BusinessListBase<TreatmentReorders, TreatmentReorder>
	{
        /// <summary>
        /// Set by Get after the fetch and used by AddNewCore to link each new child to this
        /// treatment.
        /// </summary>
        private Guid _treatmentGUID;

        #region Factory Methods

        /// <summary>
        /// Routes through AddNewCore, so new items are created and added in the same way whether
        /// this method or the base list adds them.
        /// </summary>
        public TreatmentReorder Add()
        {
            return (TreatmentReorder)AddNewCore();
        }

        protected override object AddNewCore()
        {
            // The child is created with the list's treatment GUID and is added before it is
            // returned to the caller.
            var obj = TreatmentReorder.Create(_treatmentGUID);
            Add(obj);

            return obj;
        }

        /// <summary>
        /// A single pass over the list; it returns null for an empty list. Because the test uses
        /// &gt;=, the later of any tied items wins: with times 09:00, 10:00 and 10:00, the third
        /// item is returned.
        /// </summary>
        public TreatmentReorder LastReorder
        {
            get
            {
                DateTime lastEnteredTime = DateTime.MinValue;
                TreatmentReorder reorder = null;
                foreach (TreatmentReorder r in this)
                {
                    if (reorder == null || r.EnteredDateTime >= lastEnteredTime)
                    {
                        reorder = r;
                        lastEnteredTime = r.EnteredDateTime;
                    }
                }
                return reorder;
            }
        }

        /// <summary>
        /// Private, so instances come only from Get; the flags let callers edit, add and remove
        /// items.
        /// </summary>
        private TreatmentReorders()
        { 
            // Prevent direct creation
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }
        #endregion

        /// <summary>
        /// Fetches only the rows whose TreatmentGuid matches. The GUID is stored on the instance
        /// that DataPortal returns, after the fetch, so that Add links new reorders to the same
        /// treatment.
        /// </summary>
        internal static TreatmentReorders Get(Guid treatmentGuid)
        {
            var crit = new ListCriteria(typeof(TreatmentReorders));
            crit.Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid);
            TreatmentReorders loRet = DataPortal.Fetch<TreatmentReorders>(crit);
            loRet._treatmentGUID = treatmentGuid;
            return loRet;
        }

        #region Mobile Object
        /// <summary>
        /// Get and restore field data.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="getState">True to get, False to restore.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Carries the treatment GUID across serialization, so Add still links new items after
            // a round trip.
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
        }
        #endregion
	}
}
