/*
 * Task is a patient task stored through NHibernate attribute mappings. It can be saved to an
 * offline local repository, through the data portal, or by a remote command. ToLocalItemCache and
 * FromLocalItemCache convert between a Task and a TaskData cache item; the TaskData constructor
 * restores the fields and marks the object as existing. Save() goes to the local repository and
 * raises the static Saved event, while Save(ISession) stamps the creator, modifier and completer
 * contacts before the base save. RegisterState lists all sixteen fields for mobile serialization,
 * so a new field needs an entry there.
 */
using System;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using ISession = NHibernate.ISession;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// SelectBeforeUpdate makes NHibernate read the row before an update to decide whether anything
	/// changed; the OfflineClass flags allow offline creation and update and prefer a local save.
	/// </summary>
	[Class(Table = "tblTask", Lazy = false, SelectBeforeUpdate = true), Serializable]
	[OfflineClass(CanCreate = true, CanUpdate = true, PreferSaveLocal = true)]
	public class Task : BusinessBase<Task>, ISaveLocal<Task>
	{
		#region Constructors

		/// <summary>
		/// CompletedTime starts at the smallest value a SQL datetime column accepts, which the
		/// CompletionResults setter treats as the marker for "not completed".
		/// </summary>
		public Task()
		{
			_taskName = String.Empty;
			_taskDescription = String.Empty;
			_scheduledTime = DateTime.Now;
			_completedTime = SqlDateTime.MinValue.Value;
			_completionResults = String.Empty;
		}

		/// <summary>
		/// Rebuilds a Task from a cached TaskData, first applying the same defaults as the public
		/// constructor so any field the data does not overwrite keeps a defined value.
		/// </summary>
		internal Task(TaskData data)
		{
			_taskName = String.Empty;
			_taskDescription = String.Empty;
			_scheduledTime = DateTime.Now;
			_completedTime = SqlDateTime.MinValue.Value;
			_completionResults = String.Empty;

			_TaskGuid = data.GUID;
			_patientGuid = data.PatientGUID;
			_taskName = data.TaskName;
			_taskDescription = data.TaskDesc;
			_treatmentResultGuid = data.ResultGuid;
			_reminderMinutes = data.ReminderMinutes;
			// A null cached completion time becomes DateTime.MinValue, which is below the
			// SqlDateTime marker that the CompletionResults setter compares against.
			_completedTime = data.CompletedTime ?? DateTime.MinValue;
			_completionResults = data.CompletedResults;
			_recordVersion = data.Version;
			_scheduledTime = data.ScheduledTime;
			_createdByContactGuid = data.CreatedByContactGUID;
			_completedByContactGuid = data.CompletedByContactGUID;
			_lastModifiedUserId = data.LastModifiedUserId;
			_lastModifiedDateTime = data.LastModifiedDateTime;
			_isPRNFollowup = data.IsPRNFollowup;

			// Without MarkOld, the restored object would count as new, and saving it would attempt
			// an insert instead of an update.
			MarkOld();
		}

		#endregion

		#region Fields

		/// <summary>
		/// An id equal to Guid.Empty tells NHibernate the entity is unsaved; guid.comb generates
		/// the key on insert.
		/// </summary>
		[Id(Name = "_TaskGuid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field"), Generator(1, Class = "guid.comb")]
		private Guid _TaskGuid;

		/// <summary>
		/// NHibernate uses this column for optimistic concurrency: each update increments it, and
		/// the update fails if the stored value no longer matches.
		/// </summary>
		[Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
		private Int32 _recordVersion;

		[Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
		private Guid _patientGuid;

		/// <summary>
		/// The length of 50 matches the limit that TruncateFieldsBeforeSave applies to this field.
		/// </summary>
		[Property(Column = "TaskName", Type = "String", Length = 50, Access = "field")]
		private string _taskName;

		/// <summary>
		/// The length of 255 matches the limit that TruncateFieldsBeforeSave applies to this field.
		/// </summary>
		[Property(Column = "TaskDescription", Type = "String", Length = 255, Access = "field")]
		private string _taskDescription;

		[Property(Column = "ScheduledTime", Type = "DateTime", Access = "field")]
		private DateTime _scheduledTime;

		[Property(Column = "ReminderMinutes", Type = "Int32", Access = "field")]
		private Int32 _reminderMinutes;

		[Property(Column = "CompletedTime", Type = "DateTime", Access = "field")]
		private DateTime _completedTime;

		[Property(Column = "CompletionResults", Type = "String", Length = 255, Access = "field")]
		private string _completionResults;

		[Property(Column = "RelatedScheduledTreatmentId", Type = "string", Length = 255, Access = "field")]
		private string _relatedScheduledTreatmentId;

		[Property(Column = "TreatmentResultGuid", Type = "Guid", Access = "field")]
		private Guid _treatmentResultGuid;

		[Property(Column = "CreatedByContactGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _createdByContactGuid;

		[Property(Column = "CompletedByContactGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _completedByContactGuid;

		[Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _lastModifiedUserId;

		[Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _lastModifiedDateTime;

		[Property(Column = "IsPRNFollowup", Type = "Boolean", Access = "field", NotNull = true)]
		private Boolean _isPRNFollowup;
		#endregion

		#region Client Interface

		public delegate void SavedEventHandler(Task sender, Guid patientGuid);

		/// <summary>
		/// This event is static, so handlers receive saves from every Task instance, together with
		/// the task's patient GUID.
		/// </summary>
		public static event SavedEventHandler Saved;

		/// <summary>
		/// Builds one TaskData for the local cache. If the task has no key yet, a comb GUID is
		/// assigned here, and this instance keeps it, so later saves use the same key.
		/// </summary>
		public ICachedItem[] ToLocalItemCache()
		{
			var data = new TaskData();
			if (_TaskGuid == Guid.Empty)
				_TaskGuid = Database.GenerateCombGUID();
			data.GUID = _TaskGuid;
			data.IsNew = IsNew;
			data.PatientGUID = _patientGuid;
			// SpecifyKind with Unspecified clears the DateTimeKind, so the cached value carries
			// only the clock reading.
			data.ScheduledTime = DateTime.SpecifyKind(_scheduledTime, DateTimeKind.Unspecified);
			data.TaskName = _taskName;
			data.TaskDesc = _taskDescription;
			data.ResultGuid = _treatmentResultGuid;
			data.ReminderMinutes = _reminderMinutes;
			data.CompletedTime = DateTime.SpecifyKind(_completedTime, DateTimeKind.Unspecified);
			data.CompletedResults = _completionResults;
			data.Version = _recordVersion;

			//new fields from server
			data.CompletedByContactGUID = _completedByContactGuid;
			data.CreatedByContactGUID = _createdByContactGuid;
			data.LastModifiedUserId = _lastModifiedUserId;
			// A null modification time stays null; a value has its Kind cleared in the same way as
			// the other times.
			data.LastModifiedDateTime = _lastModifiedDateTime == null? (DateTime?)null : DateTime.SpecifyKind(_lastModifiedDateTime.Value, DateTimeKind.Unspecified);
			data.IsPRNFollowup = _isPRNFollowup;

			return new ICachedItem[] { data };
		}

		/// <summary>
		/// The cast throws InvalidCastException if the item is not a TaskData.
		/// </summary>
		public Task FromLocalItemCache(ICachedItem item)
		{
			return new Task((TaskData)item);
		}

		#region Properties

		public Guid TaskGuid
		{
			get { return _TaskGuid; }
		}

		public string TaskName
		{
			get { return _taskName; }
			set { SetPropertyValue(ref _taskName, value); }
		}

		public string TaskDescription
		{
			get { return _taskDescription; }
			set { SetPropertyValue(ref _taskDescription, value); }
		}

		public DateTime ScheduledTime
		{
			get { return _scheduledTime; }
			set { SetPropertyValue(ref _scheduledTime, value); }
		}

		public Int32 ReminderMinutes
		{
			get { return _reminderMinutes; }
			set { SetPropertyValue(ref _reminderMinutes, value); }
		}

		public DateTime CompletedTime
		{
			get { return _completedTime; }
			set { SetPropertyValue(ref _completedTime, value); }
		}

		public string CompletionResults
		{
			get { return _completionResults; }
			// Keeps CompletedTime in step with the results, but only when the value actually
			// changed. Setting "" resets the time to the not-completed marker. A non-empty value
			// stamps DateTime.Now only if no time is set yet, so editing "Done" to "Done,
			// rechecked" keeps the first completion time. Null is not equal to "", so setting null
			// on an uncompleted task also stamps Now.
			set
			{
				if (SetPropertyValue(ref _completionResults, value))
				{
					if (String.Empty.Equals(_completionResults))
						CompletedTime = SqlDateTime.MinValue.Value;
					else if (CompletedTime == SqlDateTime.MinValue.Value)
						CompletedTime = DateTime.Now;
				}
			}
		}

		public Guid? CreatedByContactGUID
		{
			get { return _createdByContactGuid; }
			set { SetPropertyValue(ref _createdByContactGuid, value, "CreatedByContactGUID", false); }
		}
		public Guid? CompletedByContactGUID
		{
			get { return _completedByContactGuid;}
			set { SetPropertyValue(ref _completedByContactGuid, value, "CompletedByContactGUID", false); }
		}
		public Guid? LastModifiedUserId
		{
			get { return _lastModifiedUserId; }
			set { SetPropertyValue(ref _lastModifiedUserId, value, "LastModifiedUserId", false); }
		}
		public DateTime? LastModifiedDateTime
		{
			get { return _lastModifiedDateTime; }
			set { SetPropertyValue(ref _lastModifiedDateTime, value, "LastModifiedDateTime", false); }
		}
		public bool IsPRNFollowup
		{
			get { return _isPRNFollowup; }
			set { SetPropertyValue(ref _isPRNFollowup, value, "IsPRNFollowup", false); }
		}
		#endregion

		protected override object GetIdValue()
		{
			return _TaskGuid;
		}

		/// <summary>
		/// Saves to the offline local repository under TaskGuid, then raises Saved. The base
		/// data-portal save is not used here; SaveNormal provides that path.
		/// </summary>
		public override Task Save()
		{
			var ret = OfflineMonitor.LocalRepository.SaveItem<Task>(this,TaskGuid);
			if (Saved != null)
				Saved(this, _patientGuid);
			return ret;
		}

		/// <summary>
		/// Runs server-side with a session. A new task with no creator gets the current user as
		/// creator. Any other task gets a modifier and timestamp instead; for example, a task from
		/// CreateTask(patient, result) already has a creator, so its first save takes the modifier
		/// branch. The completer is set only once, and only when the completion time is past the
		/// threshold, which both minimum-value markers fall below.
		/// </summary>
		public override void Save(ISession session)
		{
			if (IsNew && !CreatedByContactGUID.HasValue)
			{
				CreatedByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
			}
			else
			{
				LastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
				LastModifiedDateTime = DateTime.Now;
			}
			if (CompletedTime > new DateTime(2000, 1, 1))
			{
				if (!CompletedByContactGUID.HasValue)
				{
					CompletedByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
				}
			}
			base.Save(session);
		}

		/// <summary>
		/// Bypasses both the local repository and the Saved event.
		/// </summary>
		public Task SaveRemote() // save to server directly
		{
			return RemoteUpdateCommand<Task>.Update(this, 60000);
		}

		protected override void AddBusinessRules()
		{
		}

		#region Factory Methods

		/// <summary>
		/// DataPortal.Create runs the empty RunLocal DataPortal_Create, so the defaults come from
		/// the constructor. The patient is written to the field directly, without SetPropertyValue.
		/// </summary>
		internal static Task CreateTask(Guid patientGuid)
		{
			var item = DataPortal.Create<Task>();
			item._patientGuid = patientGuid;
			return item;
		}

		/// <summary>
		/// Unlike the single-argument overload, this also stamps the creator at creation time and
		/// links the task to a treatment result.
		/// </summary>
		internal static Task CreateTask(Guid patientGuid, Guid treatmentResultGuid)
		{
			var item = DataPortal.Create<Task>();
			item._patientGuid = patientGuid;
			item.CreatedByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
			item._treatmentResultGuid = treatmentResultGuid;
			return item;
		}

		public static Task GetTask(Guid taskGuid)
		{
			return DataPortal.Fetch<Task>(new IdentityCriteria(typeof(Task), taskGuid));
		}
		/// <summary>
		/// Looks in the local repository first and falls back to a data-portal fetch flagged
		/// PreferFetchLocal only when nothing is found there.
		/// </summary>
		public static Task GetLocalTask(Guid taskGuid)
		{
			var localItem = OfflineMonitor.LocalRepository.GetItem<Task, TaskData>(taskGuid, null);
			if (localItem == null)
				return DataPortal.Fetch<Task>(new IdentityCriteria(typeof(Task), taskGuid) { PreferFetchLocal = true });
			return localItem;
		}

		/// <summary>
		/// Fetches by an equality filter on the TreatmentResultGuid column instead of by the key.
		/// </summary>
		public static Task GetTreatmentesultTask(Guid treatmentResultGuid)
		{
			return DataPortal.Fetch<Task>(new IdentityCriteria(typeof(Task)) { Filter = Core.Sql.Filtration.ExtraFilter.Equals("TreatmentResultGuid", treatmentResultGuid) });
		}

		public static void DeleteTask(Guid taskGuid)
		{
			DataPortal.Delete(new IdentityCriteria(typeof(Task), taskGuid));
		}

		#endregion

		#region Data Access

		/// <summary>
		/// The same method both writes and reads state, depending on getState. The key strings must
		/// stay identical in both directions, and the base state is handled first.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_TaskGuid", ref _TaskGuid, getState);
			GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
			GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
			GetOrSet(info, "_taskName", ref _taskName, getState);
			GetOrSet(info, "_taskDescription", ref _taskDescription, getState);
			GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
			GetOrSet(info, "_reminderMinutes", ref _reminderMinutes, getState);
			GetOrSet(info, "_completedTime", ref _completedTime, getState);
			GetOrSet(info, "_completionResults", ref _completionResults, getState);
			GetOrSet(info, "_relatedScheduledTreatmentId", ref _relatedScheduledTreatmentId, getState);
			GetOrSet(info, "_treatmentResultGuid", ref _treatmentResultGuid, getState);
			GetOrSet(info, "_createdByContactGuid", ref _createdByContactGuid, getState);
			GetOrSet(info, "_completedByContactGuid", ref _completedByContactGuid, getState);
			GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
			GetOrSet(info, "_isPRNFollowup", ref _isPRNFollowup, getState);
		}

		[RunLocal]
		protected override void DataPortal_Create()
		{
		}

		/// <summary>
		/// Truncation runs before the base insert so the strings fit the mapped column lengths.
		/// </summary>
		protected override void DataPortal_Insert()
		{
			TruncateFieldsBeforeSave();
			base.DataPortal_Insert();
		}

		/// <summary>
		/// Applies the same truncation before updates as before inserts.
		/// </summary>
		protected override void DataPortal_Update()
		{
			TruncateFieldsBeforeSave();
			base.DataPortal_Update();
		}

		private void TruncateFieldsBeforeSave()
		{
			_taskName = TruncateField(_taskName, 50);
			_taskDescription = TruncateField(_taskDescription, 255);
		}

		/// <summary>
		/// Null or whitespace-only input becomes "", and longer input is cut to its first maxLength
		/// characters; for example, a 60-character name keeps 50.
		/// </summary>
		private string TruncateField(string origValue, int maxLength)
		{
			if (String.IsNullOrWhiteSpace(origValue)) return string.Empty;
			if (origValue.Length > maxLength) return origValue.Substring(0, maxLength);
			return origValue;
		}

		#endregion

		#endregion

		/// <summary>
		/// Calls the inherited save directly, skipping the local-repository override and the Saved
		/// event.
		/// </summary>
		public Task SaveNormal()
		{
			return base.Save();
		}
	}
}
