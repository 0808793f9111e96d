/*
 * Loads read-only lists of treatment orders for a patient, a wound, a pharmacy, a facility or a
 * template category, and looks up single orders. Each static factory builds a criteria object, and
 * DataPortal.Fetch passes it to the private DataPortal_Fetch overload that takes that criteria
 * type. Most fetches run a SQL resource, either as written or with its %WHERECLAUSE% token
 * replaced by the criteria's WhereClause, and turn each row into a TreatmentInfo. Change events
 * are off and the list is writable only while rows are added. Some paths then mark every item
 * fully loaded, attach suspension records and set attachment flags. Each criteria class lists its
 * fields in RegisterState so they are kept when the criteria is serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using Configuration = NHibernate.Cfg.Configuration;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	/// <summary>
	/// A list of TreatmentInfo items that is put back into the read-only state at the end of every
	/// row-loading loop, so it can be changed only inside the fetch methods.
	/// </summary>
	[Serializable]
	public class TreatmentList : ValmenexHibernateROBusinessListBase<TreatmentList, TreatmentInfo>
	{
		#region Factory Methods

		/// <summary>
		/// Protected, so outside code can get instances only through the static factories and the
		/// data portal.
		/// </summary>
		protected TreatmentList() {}

		/// <summary>
		/// Gets a TreatmentList for a given patient.
		/// </summary>
		/// <param name="patientGUID">The patient's GUID.</param>
		/// <param name="includePRN">If true, then include PRN treatments in the list.</param>
		/// <returns>A TreatmentList for a given patient.</returns>
		public static TreatmentList Get(Guid patientGUID, bool includePRN)
		{
			// Passes lazyInit true, loadADLs false and loadBehaviors true, so ADL orders and lab
			// orders are left out, behavior orders are kept, and the suspension and attachment
			// pass is skipped.
			return Get(patientGUID, includePRN, /*lazyInit*/true, false, true);
		}

		// Allowing aggregated details section of PatientCare to load ADLs if selected
		public static TreatmentList Get(Guid patientGUID, bool includePRN, bool lazyInit, bool loadADLs = false, bool loadBehaviors = false)
		{
			// With lazyInit false the fetch goes on, after the rows are read, to attach
			// suspensions and attachment flags. Labs are always left out here because onlyLabs
			// keeps its default of false.
			return DataPortal.Fetch<TreatmentList>(new PatientListCriteria(patientGUID, includePRN, lazyInit, loadADLs, loadBehaviors));
		}

		public static TreatmentList GetLabList(Guid patientId, bool includePRN, bool lazyInit)
		{
			// loadADLs and loadBehaviors keep their defaults of false, so the clause also gets the
			// 'A' and 'B' exclusions next to OrderTypeCode = 'L'. Behaviors are excluded only
			// because false is passed, not null.
			return DataPortal.Fetch<TreatmentList>(new PatientListCriteria(patientId, includePRN, lazyInit, onlyLabs: true));
		}

		public static TreatmentList GetForWound(Guid patientWoundId, Guid patientGuid)
		{
			// The wound id picks the rows, and the patient GUID is used only afterwards to load
			// that patient's suspension history.
			return DataPortal.Fetch<TreatmentList>(new WoundListCriteria(patientWoundId, patientGuid));
		}

		public static TreatmentList GetForOrders(Guid patientGUID, bool loadBehaviors, bool showActiveOrdersOnly, bool reviewEnabled)
		{
			// DateTime.Now is taken here, when the criteria is built, and the fetch compares end
			// dates against it. showActiveOrdersOnly becomes ShowActiveAndRequiredReview. The
			// five-argument constructor always excludes ADLs.
			return DataPortal.Fetch<TreatmentList>(new OrderListCriteria(patientGUID, loadBehaviors, showActiveOrdersOnly, reviewEnabled, DateTime.Now));
		}

		/// <summary>
		/// Get only active meds, and optionally ADLs, Behaviors, and Labs for the Current Orders tab within Residential Care for a given patient
		/// </summary>
		public static TreatmentList GetActiveOrders(Guid patientId, bool loadADLs, bool loadBehaviors, bool loadLabs)
		{
			// The criteria records DateTime.Now when it is built. Its LazyInit stays true, so this
			// factory does not trigger the suspension and attachment pass.
			return DataPortal.Fetch<TreatmentList>(new ActiveOrdersCriteria(patientId, loadADLs, loadBehaviors, loadLabs));
		}

		public static TreatmentInfo GetByID(Guid treatmentGuid)
		{
			// Uses a generic ListCriteria with an equality filter on the Guid column, rather than
			// one of the criteria classes below.
			TreatmentList treatments = DataPortal.Fetch<TreatmentList>(new ListCriteria(typeof(TreatmentList)) {Filter = ExtraFilter.Equals("Guid", treatmentGuid)});
			// Returns a result only when exactly one row matches. No match and more than one match
			// both return null.
			if (treatments.Count == 1)
				return treatments[0].Clone();
			return null;
			
		}

		public static TreatmentList Get(int alcId)
		{
			// Loads every order for the facility with this integer id and runs no suspension or
			// attachment pass afterwards.
			return DataPortal.Fetch<TreatmentList>(new FacilityListCriteria(alcId));
		}

		/// <summary>
		/// Gets the RX orders for a given pharmacy.
		/// </summary>
		/// <param name="pharmacyId">The pharmacy ID.</param>
		/// <param name="asOfDate">Get orders up to the given date. Time element is ignored.</param>
		internal static TreatmentList GetPharmacyRXList(int pharmacyId, DateTime asOfDate)
		{
			return DataPortal.Fetch<TreatmentList>(new PharmacyListCriteria(pharmacyId, asOfDate));
		}

		public static TreatmentList GetTemplateList(Guid AlcGUID, Guid? categoryGUID)
		{
            // Passes lazyInit true. The template fetch never reads LazyInit, so no suspension pass
            // runs either way.
            return DataPortal.Fetch<TreatmentList>(new TemplateListCriteria(AlcGUID, categoryGUID, /*lazyInit*/true));
		}

		#endregion

		#region Overrides

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}

		#endregion

		#region Outside Data Portal Methods

		#region Active Orders

		/// <summary>
		/// Current-orders fetch: it reads the patient's rows, drops orders that have already ended,
		/// and runs the suspension pass only when LazyInit has been set to false.
		/// </summary>
		private void DataPortal_Fetch(ActiveOrdersCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					// WhereClause begins with "where", so the resource must hold the token where a
					// whole WHERE clause belongs. Only @patientGuid is bound; the order-type tests
					// are literal text.
					cm.CommandText = Properties.Resources.SQLGetPatientTreatmentList.Replace("%WHERECLAUSE%", criteria.WhereClause);
					Database.BuildCommandParameters(cm, "@patientGuid", criteria.PatientId);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						// Add is allowed only while IsReadOnly is false, so the flag is lifted
						// just around the read loop and set again once the reader is used up.
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							// if EndDateActual is earlier than local time, don't include
							if (info.EndDateActual >= criteria.LocalTime)
								Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;
			// Runs after RaiseListChangedEvents is back on, so the Reset raised by the attachment
			// load reaches bound views.
			if (!criteria.LazyInit) LoadSuspensionsAndAttachmentCount(criteria.PatientId);
		}

		#endregion

		/// <summary>
		/// General patient fetch: every row the WHERE clause returns is added with no date filter,
		/// and the suspension and attachment pass runs only when LazyInit is false.
		/// </summary>
		private void DataPortal_Fetch(PatientListCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetPatientTreatmentList.Replace("%WHERECLAUSE%", criteria.WhereClause);
					Database.BuildCommandParameters(cm, "@patientGuid", criteria.PatientGUID);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;
			if (!criteria.LazyInit) LoadSuspensionsAndAttachmentCount(criteria.PatientGUID);

		}

		#region Attachment Count

		/// <summary>
		/// Runs on the caller's thread so HasDocumentAttachments is set before the fetch returns.
		/// </summary>
		private void LoadAttachmentsCountAsync()
		{
			LoadAttachmentsCount();
		}

		/// <summary>
		/// Writes into items already loaded, so any failure
		/// here is swallowed and leaves the flags unchanged.
		/// </summary>
		private void LoadAttachmentsCount()
		{
			try
			{
				// Makes a single call for the GUIDs of every treatment in the list, rather than
				// one call per treatment.
				var attachments = AttachmentsInfoList.Load(this.Select(t => t.GUID));
				int count = 0;
				foreach (AttachmentsInfo info in attachments)
				{
					// A linear search for each attachment record. Records whose Guid matches no
					// treatment are skipped and are not counted.
					var treatment = this.FirstOrDefault(t => t.GUID == info.Guid);
					if (treatment != null)
					{
						treatment.HasDocumentAttachments = info.DocumentAttachmentsCount > 0;
						count++;
					}
				}
				// count includes only matched treatments, so no Reset is raised when nothing in
				// the list was updated.
				if(count> 0) // sanity check
				{
					// A Reset with index -1 tells bound views to read every row again, because
					// flags changed on many items while no per-item events were raised.
					OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
				}
			}
			catch (Exception)
			{
				// this is a non critical read-only operation, just ignore the exceptions
			}
		}

		#endregion

		/// <summary>
		/// Patient's orders.
		/// </summary>
		private void DataPortal_Fetch(OrderListCriteria criteria)
		{
			// Unlike the patient fetch, every row is read and then filtered in code, and the
			// suspension pass always runs. Attachment flags are not loaded here.
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetPatientTreatmentList.Replace("%WHERECLAUSE%", criteria.WhereClause);
					Database.BuildCommandParameters(cm, "@patientGuid", criteria.PatientGUID);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							// Add if we want to show all orders (ShowActive == false) OR If this order has not ended yet
							if ((info.EndDateActual >= criteria.LocalTime.Date)
								|| !criteria.ShowActiveAndRequiredReview || info.NeedsReview
								|| (criteria.ReviewEnabled && info.ReviewNeeded))
								Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;

			// Populate all the _fullyLoaded flag to true after loading the whole treatment orders.
			foreach (TreatmentInfo info in this)
				info._fullyLoaded = true;

			// Order suspensions for the patient, taken up to today's date and with null for the
			// third argument.
			var suspensions = TreatmentSuspensions.GetHistory(SuspensionType.Order, criteria.PatientGUID, null, DateTime.Today);
			foreach (TreatmentSuspension ts in suspensions)
			{
				foreach (TreatmentInfo treatment in this)
				{
					// A suspension with a null TreatmentGUID applies to every treatment. Later
					// suspensions overwrite earlier ones, so if suspension A for T1 is followed by
					// a null one, T1 ends up holding the null one.
					if (ts.TreatmentGUID == null || ts.TreatmentGUID.Value == treatment.GUID)
						treatment._suspendInfo = ts;
				}
			}
		}

		/// <summary>
		/// Builds a map from order GUID to the num_splits value for one patient. Dictionary.Add
		/// throws if the query returns the same GUID twice.
		/// </summary>
		private static Dictionary<Guid, int> GetSplitCounts(Guid patientGuid)
		{
			var splitCounts = new Dictionary<Guid, int>();
			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetTreatmentSplitCount;
					Database.BuildCommandParameters(cm, "@PatientGUID", patientGuid);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
						{
							var orderGuid = dr.GetGuid("GUID");
							var splitCount = dr.GetInt32("num_splits");
							splitCounts.Add(orderGuid, splitCount);
						}
					}
				}

				// cleanup
				cn.Close();
			}
			return splitCounts;
		}

		/// <summary>
		/// RX orders for a given pharmacy
		/// </summary>
		private void DataPortal_Fetch(PharmacyListCriteria criteria)
		{
			// Loads a pharmacy's orders from its own SQL resource, passing both criteria values as
			// parameters. It does no date filtering in code and runs no suspension pass.
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetPharmacyTreatmentList;
					Database.BuildCommandParameters(cm, "@pharmacyId", criteria.PharmacyId, "@asOfDate", criteria.AsOfDate);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;
		}

		private void DataPortal_Fetch(FacilityListCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetFacilityTreatmentList;
					Database.BuildCommandParameters(cm, "@assistedLivingCenterId", criteria.AlcId);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;
		}

		private void DataPortal_Fetch(TemplateListCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetOrderTemplateTreatmentList;
					// CategoryGUID can be null. Both parameters go in a single object array, with
					// the extra true argument passed to BuildCommandParameters.
					Database.BuildCommandParameters(cm, new object[] { "@AssistedLivingCenterGUID", criteria.AssistedLivingCenterGUID, "@CategoryGUID", criteria.CategoryGUID }, true);

					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}

			RaiseListChangedEvents = true;
		}

		private void DataPortal_Fetch(WoundListCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.Text;
					cm.CommandText = Properties.Resources.SQLGetWoundTreatmentList;
					Database.BuildCommandParameters(cm, "@WoundId", criteria.WoundId);
				
					using (var dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							var info = new TreatmentInfo(dr);
							Add(info);
						}
						IsReadOnly = true;
					}
				}

				// cleanup
				cn.Close();
			}
			RaiseListChangedEvents = true;

			// Always runs, no matter what the wound criteria holds. It uses the patient GUID
			// because suspensions are loaded per patient, not per wound.
			LoadSuspensionsAndAttachmentCount(criteria.PatientGuid);
		}

		/// <summary>
		/// Marks every item fully loaded before applying suspensions, then runs the
		/// attachment load last so it sees the finished list.
		/// </summary>
		private void LoadSuspensionsAndAttachmentCount(Guid patientGuid)
		{
			// Populate all the _fullyLoaded flag to true after loading the whole treatment orders.
			foreach (var info in this)
				info._fullyLoaded = true;

			// Matches the suspension query in the order fetch. A null TreatmentGUID applies the
			// suspension to every item, and the last match wins.
			var suspensions = TreatmentSuspensions.GetHistory(SuspensionType.Order, patientGuid, null, DateTime.Today);
			foreach (var ts in suspensions)
			{
				foreach (var treatment in this)
				{
					if (ts.TreatmentGUID == null || ts.TreatmentGUID.Value == treatment.GUID)
						treatment._suspendInfo = ts;
				}
			}

			// Called last so the attachment lookup covers the complete list and its Reset comes
			// after the suspension data is set.
			LoadAttachmentsCountAsync();
		}
		#endregion

		#region Criteria

		/// <summary>
		/// Pharmacy RX Orders Criteria
		/// </summary>
		[Serializable]
		internal class PharmacyListCriteria : MobileObject
		{
			private int _pharmacyId;
			private DateTime _asOfDate;
			public int PharmacyId
			{
				get { return _pharmacyId; }
			}
			private PharmacyListCriteria() { }
			
			public PharmacyListCriteria(Int32 pharmacyId, DateTime asOfDate)
			{
				_pharmacyId = pharmacyId;
				_asOfDate = asOfDate;
			}
			public DateTime AsOfDate
			{
				get { return _asOfDate; }
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
				this.GetOrSet(info, "_asOfDate", ref _asOfDate, getState);
			}
		}

		/// <summary>
		/// Patient Orders Criteria
		/// </summary>
		[Serializable]
		internal class PatientListCriteria : MobileObject
		{
			// The Patient GUID
			private Guid _patientGUID;
			// Include PRN Treatments?
			private bool _includePrn;
			private bool _lazyInit;
			private bool _loadADLs;
			private bool? _loadBehaviors;
			// Are we loading a specific monitors view where all we want is vitals?
			private bool _loadOnlyLabs;

			public bool LazyInit { get { return _lazyInit; } }

			public string WhereClause
			{
				get
				{
					string where = "where ";
					if (_loadADLs == false) where += " OrderTypeCode <> 'A' And ";
					// _loadBehaviors is nullable, so a null value adds no behavior exclusion. The
					// constructor always sets it from a bool, though.
					if (_loadBehaviors != null && _loadBehaviors == false) where += " OrderTypeCode <> 'B' And ";
						if (_loadOnlyLabs) {
							where += " OrderTypeCode = 'L' AND ";
						} else {
							where += " OrderTypeCode <> 'L' AND ";
						}

					where += " PatientGUID = @patientGuid";
					// Leaving out PRN orders means keeping only rows whose prn column is 'N'.
					if (!_includePrn)
						where += " AND prn='N'";
					
					return where;
				}
			}

			/// <summary>
			/// Criteria for what patient this Criteria belongs to.
			/// </summary>
			public Guid PatientGUID
			{
				get { return _patientGUID; }
			}

			private PatientListCriteria() { }

			/// <summary>
			/// loadADLs, loadBehaviors and onlyLabs all default to false, so by default ADL,
			/// behavior and lab orders are all excluded.
			/// </summary>
			public PatientListCriteria(Guid patientGuid, bool includePRN, bool lazyInit, bool loadADLs = false, bool loadBehaviors = false, bool onlyLabs = false)
			{
				_patientGUID = patientGuid;
				_includePrn = includePRN;
				_lazyInit = lazyInit;
				_loadADLs = loadADLs;
				_loadBehaviors = loadBehaviors;
				_loadOnlyLabs = onlyLabs;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
				this.GetOrSet(info, "_includePrn", ref _includePrn, getState);
				this.GetOrSet(info, "_lazyInit", ref _lazyInit, getState);
				this.GetOrSet(info, "_loadADLs", ref _loadADLs, getState);
				this.GetOrSet(info, "_loadBehaviors", ref _loadBehaviors, getState);
				this.GetOrSet(info, "_loadOnlyLabs", ref _loadOnlyLabs, getState);
			}
		}

		/// <summary>
		/// Patient Orders Criteria
		/// </summary>
		[Serializable]
		internal class OrderListCriteria : MobileObject
		{
			// criteria for ordering an order list
			private Guid _patientGUID;
// ReSharper disable NotAccessedField.Local
			private bool _loadBehaviors;
			private bool _loadADLs;
			private bool _showActiveAndRequiredReview;
			private bool _reviewEnabled;
			private DateTime _localTime;
// ReSharper restore NotAccessedField.Local

			public bool ShowActiveAndRequiredReview
			{
				get { return _showActiveAndRequiredReview; }
			}

			public bool ReviewEnabled
			{
				get { return _reviewEnabled; }
			}

			public DateTime LocalTime
			{
				get { return _localTime; }
			}

			/// <summary>
			/// Lab orders are never excluded here, and there is no PRN test. Only the 'B' and 'A'
			/// exclusions depend on the flags.
			/// </summary>
			public string WhereClause
			{
				get
				{
					string where = "where ";
					if (_loadBehaviors == false) where += " OrderTypeCode <> 'B' And ";
					if (_loadADLs == false) where += " OrderTypeCode <> 'A' And ";
					where += " PatientGUID = @patientGuid";
					return where;
				}
			}

			/// <summary>
			/// Criteria for what patient this Criteria belongs to.
			/// </summary>
			public Guid PatientGUID
			{
				get { return _patientGUID; }
			}

			private OrderListCriteria() { }

			/// <summary>
			/// Passes false for loadADLs, so criteria built with this constructor always exclude
			/// ADL orders.
			/// </summary>
			public OrderListCriteria(Guid patientGuid, bool loadBehaviors, bool showActiveAndRequiredReview, bool reviewEnabled, DateTime localTime)
				: this(patientGuid, loadBehaviors, showActiveAndRequiredReview, reviewEnabled, localTime, false)
			{
			}

			public OrderListCriteria(Guid patientGuid, bool loadBehaviors, bool showActiveAndRequiredReview, bool reviewEnabled, DateTime localTime, bool loadADLs)
			{
				_patientGUID = patientGuid;
				_loadBehaviors = loadBehaviors;
				_showActiveAndRequiredReview = showActiveAndRequiredReview;
				_reviewEnabled = reviewEnabled;
				_localTime = localTime;
				_loadADLs = loadADLs;
			}

			/// <summary>
			/// The same key list works in both directions, depending on getState. A field added to
			/// a criteria class has to be added here as well, or it is lost when the criteria is
			/// serialized.
			/// </summary>
			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
				this.GetOrSet(info, "_loadBehaviors", ref _loadBehaviors, getState);
				this.GetOrSet(info, "_loadADLs", ref _loadADLs, getState);
				this.GetOrSet(info, "_showActiveAndRequiredReview", ref _showActiveAndRequiredReview, getState);
				this.GetOrSet(info, "_reviewEnabled", ref _reviewEnabled, getState);
				this.GetOrSet(info, "_localTime", ref _localTime, getState);
			}
		}

		/// <summary>
		/// Facility Orders Criteria
		/// </summary>
		[Serializable]
		internal class FacilityListCriteria : MobileObject
		{
			private int _alcId;
			public int AlcId
			{
				get { return _alcId; }
			}

			private FacilityListCriteria() { }

			public FacilityListCriteria(int alcId)
			{
				_alcId = alcId;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_alcId", ref _alcId, getState);
			}
		}

		/// <summary>
		/// Facility Order Template Criteria
		/// </summary>
		[Serializable]
		internal class TemplateListCriteria : MobileObject
		{
            private Guid _alcGUID;
            private Guid? _categoryGUID;
			private bool _lazyInit;
			public bool LazyInit { get { return _lazyInit; } }
			public Guid AssistedLivingCenterGUID { get { return _alcGUID; } }
            public Guid? CategoryGUID { get { return _categoryGUID; } }

			private TemplateListCriteria() { }

            public TemplateListCriteria(Guid alcGUID, Guid? categoryGUID, bool lazyInit)
			{
				_alcGUID = alcGUID;
				_categoryGUID = categoryGUID;
				_lazyInit = lazyInit;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
				this.GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
				this.GetOrSet(info, "_lazyInit", ref _lazyInit, getState);
			}
		}

		/// <summary>
		/// Patient Wound care treatment.
		/// </summary>
		[Serializable]
		internal class WoundListCriteria : MobileObject
		{
			private Guid _woundId;
			private Guid _patientGuid;

			public Guid WoundId
			{
				get { return _woundId; }
			}

			public Guid PatientGuid { get { return _patientGuid; } }

			private WoundListCriteria() { }

			public WoundListCriteria(Guid woundId, Guid patientGuid)
			{
				_woundId = woundId;
				_patientGuid = patientGuid;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_woundId", ref _woundId, getState);
				this.GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
			}
		}

		/// <summary>
		/// Active Orders Criteria for Residential Care's Current Orders tab
		/// </summary>
		[Serializable]
		internal class ActiveOrdersCriteria : MobileObject
		{
			// The Patient GUID
			private Guid _patientId;
			private bool _loadADLs;
			private bool _loadBehaviors;
			private bool _loadLabs;
			private DateTime _localTime;

			public Guid PatientId { get { return _patientId; } }
			public bool LoadADLs { get { return _loadADLs; } }
			public bool LoadBehaviors { get { return _loadBehaviors; } }
			public bool LoadLabs { get { return _loadLabs; } }
			/// <summary>
			/// The only criteria with a public setter for LazyInit. Setting it to false makes the
			/// current-orders fetch load suspensions and attachment flags.
			/// </summary>
			public bool LazyInit { get { return _lazyInit; } set { _lazyInit = value; } }
			public DateTime LocalTime { get { return _localTime; } }

			public string WhereClause
			{
				get
				{
					string where = "where ";
					if (LoadADLs == false) where += " OrderTypeCode <> 'A' And ";
					if (LoadBehaviors == false) where += " OrderTypeCode <> 'B' And ";
					if (LoadLabs == false) where += " OrderTypeCode <> 'L' AND ";
					where += " PatientGUID = @patientGuid";
					return where;
				}
			}

			/// <summary>
			/// Defaults to true, and the constructor does not change it.
			/// </summary>
			private bool _lazyInit = true;
			private ActiveOrdersCriteria() { }

			public ActiveOrdersCriteria(Guid patientId, bool loadADLs, bool loadBehaviors, bool loadLabs)
			{
				_patientId = patientId;
				_loadADLs = loadADLs;
				_loadBehaviors = loadBehaviors;
				_loadLabs = loadLabs;
				// The local time is recorded when the criteria is built, so the fetch filters
				// against that moment rather than against the clock when it runs.
				_localTime = DateTime.Now;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				this.GetOrSet(info, "_patientId", ref _patientId, getState);
				this.GetOrSet(info, "_loadADLs", ref _loadADLs, getState);
				this.GetOrSet(info, "_loadBehaviors", ref _loadBehaviors, getState);
				this.GetOrSet(info, "_loadLabs", ref _loadLabs, getState);
				this.GetOrSet(info, "_localTime", ref _localTime, getState);
				// _lazyInit is serialized along with the other fields, so a LazyInit value set on
				// the criteria is kept for the fetch.
				this.GetOrSet(info, "_lazyInit", ref _lazyInit, getState);
			}
		}
		#endregion
	}
}
