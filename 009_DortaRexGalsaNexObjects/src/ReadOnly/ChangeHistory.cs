/*
 * Loads a read-only list of change-log entries for one object, optionally with changes to its
 * child objects, skipping listed child types, from a given date onward. Get wraps the arguments in
 * a ChangeListCriteria and passes it to DataPortal.Fetch, and DataPortal_Fetch takes that criteria
 * type. DataPortal_Fetch reads the live log table, and an archive table first for older dates,
 * numbering rows into groups as it reads. It then drops approval and rejection rows that repeat a
 * review status change, and RecalculateIndexes renumbers the groups and relabels groups holding a
 * review status change. ChangedField separately holds one field's name with its old and new values
 * from a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;

using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data.SqlClient;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  [Serializable]
  [OfflineClass(CanFetch = false)]
  public class ChangeHistoryList : ValmenexHibernateROBusinessListBase<ChangeHistoryList, ChangeHistoryInfo>
  {
    [Serializable]
    internal class ChangeListCriteria : MobileObject
    {
      private string _objectType;
      private Guid _objectGUID;
      private bool _includeChildChanges;
      private string[] _excludeChildTypes;
      private DateTime _sinceDate;

      private ChangeListCriteria()
      {
        // required by deserialization
      }

      public string ObjectType
      {
        get { return _objectType; }
      }

      public Guid ObjectGUID
      {
        get { return _objectGUID; }
      }

      public bool IncludeChildChanges
      {
        get { return _includeChildChanges; }
      }

      public string[] ExcludeChildTypes
      {
        get { return _excludeChildTypes; }
      }

      public DateTime SinceDate
      {
        get { return _sinceDate; }
      }

      public ChangeListCriteria(string objType, Guid objGUID, bool includeChildChanges, string[] excludeChildTypes, DateTime sinceDate)
      {
        _objectType = objType;
        _objectGUID = objGUID;
        _includeChildChanges = includeChildChanges;
        // A null exclusion list becomes an empty array, so code reading ExcludeChildTypes from a
        // criteria built here can test Length directly.
        _excludeChildTypes = excludeChildTypes ?? new string[0];
        _sinceDate = sinceDate;
      }

      /// <summary>
      /// Records or restores each criteria field under a key equal to its field name, depending on
      /// getState; a field added to this class needs its own GetOrSet line to travel with the
      /// criteria.
      /// </summary>
      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
        GetOrSet(info, "_objectType", ref _objectType, getState);
        GetOrSet(info, "_objectGUID", ref _objectGUID, getState);
        GetOrSet(info, "_includeChildChanges", ref _includeChildChanges, getState);
        GetOrSet(info, "_excludeChildTypes", ref _excludeChildTypes, getState);
        GetOrSet(info, "_sinceDate", ref _sinceDate, getState);
      }

    }

	protected ChangeHistoryList()
	{
	}

	public static ChangeHistoryList Get(string ObjectType, Guid objectGUID, bool includeChildChanges, string[] excludeChildTypes, DateTime sinceDate)
    {
		return DataPortal.Fetch<ChangeHistoryList>(new ChangeListCriteria(ObjectType, objectGUID, includeChildChanges, excludeChildTypes, sinceDate));
    }
	
	private void DataPortal_Fetch(ChangeListCriteria criteria)
	{

		RaiseListChangedEvents = false;
		using (IDbConnection cn = DBMgr.GetDBConnection())
		{
      // Dates more than six months before today also read the archive table, queried first so its
      // rows precede the live table's rows in the list; a SinceDate eight months back reads both
      // tables, two months back reads only tblChangeLog.
      string[] tables = criteria.SinceDate < DateTime.Today.AddMonths(-6)
                          ? new string[2] { "qm_archive_tblChangeLog", "tblChangeLog" }
                          : new string[1] { "tblChangeLog" };
      // The group and item counters live outside the table loop, so group numbers keep rising
      // across both tables instead of restarting at 1 for the second.
      int gIndex = 0;
      int iIndex = 0;

      foreach (string table in tables)
      {
        using (IDbCommand cmd = cn.CreateCommand())
        {

          cmd.CommandType = CommandType.Text;
          // The shared SQL text holds a $(ChangeLogTable) placeholder that is replaced by the
          // table name, since a table name cannot be passed as a command parameter.
          cmd.CommandText = Resources.SQLGetChangeHistory.Replace("$(ChangeLogTable)",table);
          // An empty ObjectGUID in the criteria is replaced with a fixed non-empty GUID before
          // being sent as @ObjectGUID.
          Guid objGuid = criteria.ObjectGUID == Guid.Empty ? new Guid("11111111-2222-3333-2222-111111111111") : criteria.ObjectGUID;
          cmd.BuildCommandParameters(new object[]
          {
            "@ObjectType", criteria.ObjectType,
            "@ObjectGUID", objGuid,
            "@IncludeChildChanges", criteria.IncludeChildChanges,
            "@SinceDate", criteria.SinceDate
          });
          using (var dr = new SafeDataReader(cmd.ExecuteReader()))
          {
            // The list is opened for Add and Remove while rows are read and locked again at the
            // end of each table's pass.
            IsReadOnly = false;
            Guid changeGUID = Guid.Empty;
            string[] excludedChildTypes = criteria.ExcludeChildTypes ?? new string[0];

            List<ChangeHistoryInfo> reviewStatusChanges = new List<ChangeHistoryInfo>();
            List<ChangeHistoryInfo> approvalChanges = new List<ChangeHistoryInfo>();
            while (dr.Read())
            {
              // Excluded child types are skipped before the counters move, so they leave no gap in
              // the numbering.
              if (excludedChildTypes.Length > 0)
              {
                string childObjectType = dr.GetString("ChildObjectType");
                if (System.Array.IndexOf(excludedChildTypes, childObjectType) >= 0)
                  continue;
              }
              // Only consecutive rows with the same ChangeGUID share a group, so the query must
              // return a change's rows together; rows A, A, B are numbered (1,1), (1,2), (2,1).
              // changeGUID starts at Guid.Empty for each table, so each table's first row opens a
              // new group unless its ChangeGUID is empty.
              if(changeGUID != dr.GetGuid("ChangeGUID"))
              {
                gIndex++;
                iIndex = 0;
                changeGUID = dr.GetGuid("ChangeGUID");
              }
              iIndex ++;
              ChangeHistoryInfo item = new ChangeHistoryInfo(dr, gIndex, iIndex);
              // Review status changes and approval or rejection rows are also collected on the
              // side for the pairing step below; every row is still added to the list.
              if ("CHANGED".Equals(item.ChangeType) && "ReviewStatus".Equals(item.FieldName))
              {
                reviewStatusChanges.Add(item);
              }
              else if ("REJECTED".Equals(item.ChangeType) || "APPROVED".Equals(item.ChangeType))
              {
                approvalChanges.Add(item);
              }

              Add(item);
            }
            // Remove if the change is from approved or rejected
            foreach (var changehistoryInfo in reviewStatusChanges)
            {
              foreach (var historyInfo in approvalChanges)
              {
                if (Equals(changehistoryInfo.ContactGUID, historyInfo.ContactGUID))
                {
                  if (Math.Abs(changehistoryInfo.ChangeDateTime.Subtract(historyInfo.ChangeDateTime).TotalSeconds) < 20 // within 20 seconds
                      && changehistoryInfo.ToValue.ToLower().Equals(historyInfo.ChangeType.ToLower()))
                  {
                    Remove(historyInfo);
                  }
                }
              }
            }
            // Recalculate indexes
            RecalculateIndexes();


            IsReadOnly = true;
          }
        }
      }
      cn.Close();
    }
		RaiseListChangedEvents = true;
	}
    
    /// <summary>
    /// First pass walks the list in order and starts a new ChangeIndex whenever an item cannot
    /// group with the first item of the current group, as CanGroup decides. Second pass: when a
    /// group holds a CHANGED ReviewStatus item, every item from the group's first position up to
    /// the first item of another group takes that item's ToValue in upper case as its ChangeType,
    /// and x jumps to the group's last item so the outer loop resumes after it.
    /// </summary>
    private void RecalculateIndexes()
    {
      if (Count > 0)
      {
        int i = 1;
        ChangeHistoryInfo item = this[0];
        item.ChangeIndex = i;
        for (int x = 1; x < Count; x++)
        {
          if (!this[x].CanGroup(item))
          {
            i++;
            item = this[x];
          }
          this[x].ChangeIndex = i;
        }
        // Position of the first item of the group the second pass is currently in.
        int startFrozeItemsIndex = 0;
        item = this[0];
        for (int x = 0; x < Count; x++)
        {
          ChangeHistoryInfo changetype = this[x];
          if (changetype.ChangeIndex != item.ChangeIndex)
          {
            item = changetype;
            startFrozeItemsIndex = x;
          }
          if ("CHANGED".Equals(changetype.ChangeType) && "ReviewStatus".Equals(changetype.FieldName))
          {
            for (int y = startFrozeItemsIndex; y < Count; y++)
            {
              if (changetype.ChangeIndex == this[y].ChangeIndex)
              {
                this[y].ChangeType = changetype.ToValue.ToUpper();
                x = y;
                continue;
              }
              break;
            }
          }
        }
      }
    }
  }

  [Serializable]
  public class ChangedField : MobileObject
  {
    private string _name;
    private string _oldValue;
    private string _newValue;

    private ChangedField()
    {
      // required by deserialization
    }

    /// <summary>
    /// Reads the event field name and its old and new values from the reader's current row.
    /// </summary>
    public ChangedField(SafeDataReader dr)
    {
      _name = dr.GetString("EventFieldName");
      _oldValue = dr.GetString("EventOldValue");
      _newValue = dr.GetString("EventNewValue");
    }

    public string Name
    {
      get { return _name; }
    }

    public string OldValue
    {
      get { return _oldValue; }
    }

    public string NewValue
    {
      get { return _newValue; }
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_name", ref _name, getState);
      GetOrSet(info, "_oldValue", ref _oldValue, getState);
      GetOrSet(info, "_newValue", ref _newValue, getState);
    }
  }
}
