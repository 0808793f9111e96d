using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using NHibernate;
using System.Data;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// List of a patient's bowel results, filled from the database and then topped up with any
	/// results held only in the offline cache.
	/// </summary>
	[Serializable()]
	public class PatientBowelResultList : BusinessListBase<PatientBowelResultList, PatientBowelResult>
	{
        #region Business Methods
        
		/// <summary>
		/// Gets the last result for the given patient.
		/// </summary>
		/// <param name="patientGuid"></param>
		/// <returns></returns>
		public static PatientBowelResultList GetLastResult(Guid patientGuid)
		{
			var list = DataPortal.Fetch<PatientBowelResultList>(new Criteria(patientGuid));

			// The cache merge ignores the last-result rule, so this list can hold more than one
			// result when the cache has entries for the patient.
			InsertFromCache(list, patientGuid);

			return list;
		}

		/// <summary>
		/// Gets the results for the given patient within the date range specified.
		/// </summary>
		/// <param name="patientGuid"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public static PatientBowelResultList Get(Guid patientGuid, DateTime startDate, DateTime endDate)
		{
			var list = DataPortal.Fetch<PatientBowelResultList>(new Criteria(patientGuid, startDate, endDate));

			InsertFromCache(list, patientGuid);

			return list;
		}

		/// <summary>
		/// Gets the bowel result with the given guid.
		/// </summary>
		/// <param name="patientGuid"></param>
		/// <param name="resultGuid"></param>
		/// <returns></returns>
		public static PatientBowelResult Get(Guid patientGuid, Guid resultGuid)
		{
			var list = DataPortal.Fetch<PatientBowelResultList>(new Criteria(patientGuid, resultGuid));

			InsertFromCache(list, patientGuid);

			// Returns null when the id is found neither in the database nor in the cache for this
			// patient.
			return list.FirstOrDefault(x => x.Id == resultGuid);
		}

		/// <summary>
		/// Adds cached results for this patient whose Id is not already in the list; items already
		/// loaded from the database win over cached copies with the same Id. Cached items are
		/// appended after the database rows, so any date ordering from the query does not hold for
		/// them.
		/// </summary>
		private static void InsertFromCache(PatientBowelResultList data, Guid patientGuid)
		{
			// With offline mode off the list is left exactly as fetched.
			if (OfflineMonitor.OfflineEnabled)
			{
				//now we need to add any results found in the cache not found in the data already.
				foreach (PatientBowelResultData item in ((ISplitRepository)OfflineMonitor.LocalRepository).GetItems<PatientBowelResultData>().Where(x => x.PatientId == patientGuid))
				{
					// Linear search per cached item, so the merge costs list size times cache
					// size.
					if (data.FirstOrDefault(x => x.Id == item.Id) == null)
					{
						//add the new item we found in cache not in the offline db
						data.Add(new PatientBowelResult(item));
					}
				}
			}
		}

		#endregion //Business Methods

		#region Data Access

		/// <summary>
		/// Selects one of three queries: last result only, a single result by id, or a date range.
		/// The constructor used decides which one.
		/// </summary>
		[Serializable]
		internal new class Criteria : CriteriaBase
		{
			private Guid _patientGuid;
			private DateTime _startDate;
			private DateTime _endDate;
			private bool _getOnlyLastResult;
			private Guid? _resultGuid;

			public Guid PatientGuid
			{
				get { return _patientGuid; }
				private set { _patientGuid = value; }
			}

			public DateTime StartDate
			{
				get { return _startDate; }
				private set { _startDate = value; }
			}

			public DateTime EndDate
			{
				get { return _endDate; }
				private set { _endDate = value; }
			}

			public bool GetOnlyLastResult
			{
				get { return _getOnlyLastResult; }
				private set { _getOnlyLastResult = value; }
			}

			public Guid? ResultGuid
			{
				get { return _resultGuid; }
				private set { _resultGuid = value; }
			}

            /// <summary>
            /// Parameterless constructor kept for deserialization; fields are then filled by
            /// RegisterState.
            /// </summary>
            private Criteria()
                : base(typeof(PatientBowelResultList))
            { }


			/// <summary>
			/// Gets the last result for the given patient.
			/// </summary>
			/// <param name="patientGuid"></param>
			public Criteria(Guid patientGuid)
				: base(typeof(PatientBowelResultList))
			{
				PatientGuid = patientGuid;
				GetOnlyLastResult = true;
				
			}

			/// <summary>
			/// Gets the results for the given patient within the date range specified.
			/// </summary>
			/// <param name="patientGuid"></param>
			/// <param name="startDate"></param>
			/// <param name="endDate"></param>
			public Criteria(Guid patientGuid, DateTime startDate, DateTime endDate)
				: base(typeof(PatientBowelResultList))
			{
				PatientGuid = patientGuid;
				GetOnlyLastResult = false;
				StartDate = startDate;
				EndDate = endDate;
			}


			/// <summary>
			/// Gets the result with the given guid for the given patient.
			/// </summary>
			/// <param name="patientGuid"></param>
			/// <param name="resultGuid"></param>
			public Criteria(Guid patientGuid, Guid resultGuid)
				: base(typeof(PatientBowelResultList))
			{
				PatientGuid = patientGuid;
				GetOnlyLastResult = false;
				ResultGuid = resultGuid;
			}

			/// <summary>
			/// Every field must be registered here or it is lost when the criteria crosses the data
			/// portal; names must match on both sides.
			/// </summary>
			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);

				GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
				GetOrSet(info, "_startDate", ref _startDate, getState);
				GetOrSet(info, "_endDate", ref _endDate, getState);
				GetOrSet(info, "_getOnlyLastResult", ref _getOnlyLastResult, getState);
				GetOrSet(info, "_resultGuid", ref _resultGuid, getState);
			}
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}

		#endregion //Data Access

		/// <summary>
		/// Any criteria other than this class leaves the list empty without an error.
		/// </summary>
		protected override void DataPortal_Fetch(object criteria)
		{
			Criteria crit = criteria as Criteria;

			if (crit == null)
				return;

			using (var cnn = DBMgr.GetDBConnection())
			{
				using (var cmd = cnn.CreateCommand())
				{
					cmd.CommandType = CommandType.Text;

					// The last-result check comes first, so a criteria with that flag never
					// reaches the id or range branches.
					if (crit.GetOnlyLastResult)
					{
						// No join to Users here, so UserInitials is always an empty string for the
						// last-result query; the column is still selected so the row shape matches
						// the other queries.
						cmd.CommandText = @"SELECT TOP (1) *, '' as UserInitials FROM PatientBowelResult WHERE PatientId = @PatientGuid ORDER BY EventDateTime DESC";
                        Database.BuildCommandParameters(cmd, "@PatientGuid", crit.PatientGuid);
                    }
					else if (crit.ResultGuid.HasValue)
					{
						// Left join keeps results whose user no longer exists; their initials come
						// back null.
						cmd.CommandText = @"SELECT br.*, us.UserInitials FROM PatientBowelResult br
LEFT OUTER JOIN Users us ON us.ContactGUID = br.UserId
WHERE br.PatientId = @PatientGuid AND br.Id = @ResultGuid";
                        Database.BuildCommandParameters(cmd, "@PatientGuid", crit.PatientGuid, "@ResultGuid", crit.ResultGuid.Value);
					}
					else
					{
						// BETWEEN includes both ends, so a result at exactly EndDate is returned;
						// newest first.
						cmd.CommandText = @"SELECT br.*, us.UserInitials FROM PatientBowelResult br
LEFT OUTER JOIN Users us ON us.ContactGUID = br.UserId
WHERE br.PatientId = @PatientGuid AND br.EventDateTime BETWEEN @StartDate AND @EndDate ORDER BY br.EventDateTime DESC";
                        Database.BuildCommandParameters(cmd, "@PatientGuid", crit.PatientGuid, "@StartDate", crit.StartDate, "@EndDate", crit.EndDate);
					}

					using (var dr = new SafeDataReader(cmd.ExecuteReader()))
					{
						while (dr.Read())
						{
							var item = new PatientBowelResult(dr);

							Add(item);
						}
					}
				}
				cnn.Close();
			}
		}
	}
}
