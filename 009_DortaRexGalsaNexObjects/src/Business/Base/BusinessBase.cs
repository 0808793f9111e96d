/*
 * Business objects record each property edit as a pair of formatted old and new strings, and on
 * save write one audit row per insert, update or delete through a SQL command built from reflected
 * fields. Save stamps the save time and the saving user's contact GUID when the type's
 * change-tracking attribute is enabled. The data portal methods then build the audit command
 * around the base insert, update or delete and clear the stamps and edits afterwards. The list
 * base collects each new, deleted or dirty child before its own update and afterwards has each
 * child write its row, using the list's save time and user.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Attributes;
using System.Reflection;
using GalsaNex.Security;
using System.Data;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System.Diagnostics;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Commands;


namespace DortaRex.GalsaNex.Objects.Business.Base
{
  /// <summary>
  /// Implements common base functionality for business objects.
  /// </summary>
  /// <typeparam name="T">Type of the business object being defined.</typeparam>
  [Serializable]
  public abstract class BusinessBase<T> : ValmenexHibernateBusinessBase<T> where T : BusinessBase<T>
  {
    /// <summary>
    /// Keyed by property name; stays null until the first logged edit on an object that is not new,
    /// and is reset to null after a save or a successful audit write.
    /// </summary>
    private MobileDictionary<string, ChangedValue> _changedValues;
    private Guid? _savedByContactGUID;
    protected Guid? _witnessGUID;
    protected Guid? _importLogId;
    protected DateTime? _savedDateTime;
    /// <summary>
    /// Falls back to the current clock whenever no save time has been stamped.
    /// </summary>
    protected DateTime SavedDateTime { get { if (_savedDateTime.HasValue) { return _savedDateTime.Value; } else { return DateTime.Now; } } }

    /// <summary>
    /// A copy that is no longer a child of the list it came from, so it can be saved on its own.
    /// </summary>
    public T DetachedClone()
    {
      T clone = Clone();
      clone.MarkAsNotChild();
      return clone;
    }

    /// <summary>
    /// Both hooks must be non-null for CheckEditRight to test anything; by default they are null,
    /// so no right is checked.
    /// </summary>
    protected virtual SecurityRight? EditRight { get { return null; } }
    protected virtual object EditOrgKey { get { return null; } }
    internal static bool IsAllowed(SecurityRight right)
    {
      return ((UserIdentity.LoggedInUser != null) && UserIdentity.LoggedInUser.IsAllowed(right));
    }
    internal static void CheckAllowed(SecurityRight right)
    {
      UserIdentity.LoggedInUser.CheckAllowed(right);
    }
    /// <summary>
    /// Builds the stack trace here so that frame 1 is the calling property setter; the name is
    /// taken from that frame, and an unresolvable name throws.
    /// </summary>
    protected bool SetPropertyValue<TItem>(ref TItem propertyVariable, TItem newValue)
    {
      string propName = GetPropertyName(new StackTrace(), true);
      return SetPropertyValue(ref propertyVariable, newValue, propName);
    }    
    protected bool SetPropertyValue<TItem>(ref TItem propertyVariable, TItem newValue, string propertyName)
    {
      return SetPropertyValue(ref propertyVariable, newValue, propertyName, true);
    }
    /// <summary>
    /// When logChange is false an unresolvable setter name becomes "&lt;unknown&gt;" instead of
    /// throwing, and no edit is recorded.
    /// </summary>
    protected bool SetPropertyValue<TItem>(ref TItem propertyVariable, TItem newValue, bool logChange)
    {
      string propName = GetPropertyName(new StackTrace(), logChange);
      return SetPropertyValue(ref propertyVariable, newValue, propName, logChange);
    }
    /// <summary>
    /// Frame 1 must be the accessor, e.g. "set_Amount", which gives "Amount" after the
    /// four-character prefix is dropped; a name of four characters or fewer cannot carry a property
    /// name.
    /// </summary>
    private string GetPropertyName(StackTrace stack, bool throwError)
    {
      string name = stack.GetFrame(1).GetMethod().Name;
      if (string.IsNullOrWhiteSpace(name) || name.Length <= 4)
      {
        if (throwError)
        {
          throw new InvalidOperationException("Unable to Determine Property Name.  Must use NonInliningAttribute or pass PropertyName explicitly.");
        }
        else
        {
          return "<unknown>";
        }
      }
      return name.Substring(4);
    }

    /// <summary>
    /// Treats null to non-null, and any non-null value not Equal to the new one, as a change; two
    /// nulls are equal. Edits are logged only for objects that are not new, because an insert has
    /// no prior value.
    /// </summary>
    protected bool SetPropertyValue<TItem>(ref TItem propertyVariable, TItem newValue, string propertyName, bool changeLog)
    {
      if (((object)propertyVariable == null && (object)newValue != null) ||
      ((object)propertyVariable != null && !propertyVariable.Equals(newValue)))
      {
        if (!IsNew & changeLog)
        {
          SaveChangedValue(propertyName, propertyVariable, newValue);
        }
        propertyVariable = newValue;
        PropertyHasChanged(propertyName);
        return true;
      }
      return false;
    }
    protected override void PropertyHasChanged()
    {
      // Frame 1 is the caller of this override, so it must be a property accessor for the name to
      // resolve; otherwise "<unknown>" is raised.
      string propName = GetPropertyName(new StackTrace(), false);
      PropertyHasChanged(propName);
    }
    /// <summary>
    /// Keeps the first old value across repeated edits of one property. If a later value formats to
    /// that original old value the entry is dropped, e.g. Name "A" to "B" then back to "A" leaves
    /// no entry.
    /// </summary>
    protected virtual void SaveChangedValue<TItem>(string propertyName, TItem oldValue, TItem newValue)
    {
      if (_changedValues == null)
      {
        _changedValues = new MobileDictionary<string, ChangedValue>();
      }
      if (_changedValues.ContainsKey(propertyName))
      {
        ChangedValue cv = _changedValues[propertyName];
        string newValueString = FormatChangedValue(newValue);
        // Removing before the comparison is what discards reverted edits; the entry is put back
        // only when the value still differs.
        _changedValues.Remove(propertyName);

        if (cv.OldValue != newValueString)
        {
          cv.NewValue = newValueString;

          _changedValues[propertyName] = cv;
        }
      }
      else
      {
        ChangedValue cv = new ChangedValue();
        cv.OldValue = FormatChangedValue(oldValue);
        cv.NewValue = FormatChangedValue(newValue);
        _changedValues.Add(propertyName, cv);
      }
    }
    /// <summary>
    /// Null becomes "&lt;NULL&gt;", dates use day, short month name, year and 12-hour time, and
    /// decimals keep one to three places, e.g. 2 gives "2.0" and 1.23456 gives "1.235".
    /// </summary>
    private string FormatChangedValue(object value)
    {
      if (value == null) { return "<NULL>"; }
      else if (value is string) { return value.ToString(); }
      else if (value is DateTime) { return ((DateTime)value).ToString("dd MMM yyyy h:mm tt"); }
      else if (value is decimal) { return ((decimal)value).ToString("0.0##"); }
      else { return value.ToString(); }
    }
    /// <summary>
    /// String overload: compares with ordinal string inequality, never throws on an unresolvable
    /// name, and always logs the edit when the object is not new.
    /// </summary>
    protected bool SetPropertyValue(ref string propertyVariable, string newValue)
    {
      if (propertyVariable != newValue)
      {
        string name = GetPropertyName(new StackTrace(), false);
        if (!IsNew)
        {
          SaveChangedValue(name, propertyVariable, newValue);
        }
        propertyVariable = newValue;
        PropertyHasChanged(name);
        return true;
      }
      return false;
    }

    /// <summary>
    /// These getters return their argument unchanged; the property name is ignored.
    /// </summary>
    protected TItem GetPropertyValue_Fast<TItem>(TItem returnValue)
    {
      return returnValue;
    }
    protected TItem GetPropertyValue<TItem>(TItem returnValue)
    {
      return returnValue;
    }
    protected TItem GetPropertyValue<TItem>(TItem returnValue, string propertyName)
    {
      return returnValue;
    }
    /// <summary>
    /// Null passes through untrimmed; otherwise leading and trailing white space is removed only
    /// when trimString is set.
    /// </summary>
    protected string GetPropertyString(string returnValue, bool trimString)
    {
      string str = GetPropertyValue(returnValue);
      if (str != null && trimString) { return str.Trim(); }
      else { return str; }
    }
    public override T Save()
    {
      return SaveInternal();
    }
    /// <summary>
    /// A save time already present is kept, so a subclass may stamp it earlier. The contact GUID is
    /// taken only when the current principal is a UserPrincipal.
    /// </summary>
    internal T SaveInternal()
    {
      ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(this.GetType());
      if (attr.Enabled)
      {
        if (_savedDateTime == null)
        {
          _savedDateTime = DateTime.Now;
        }
        if (GalsaNex.Core.ApplicationContext.User != null && GalsaNex.Core.ApplicationContext.User is Business.Security.UserPrincipal)
        {
          _savedByContactGUID = ((Security.UserIdentity)GalsaNex.Core.ApplicationContext.User.Identity).ContactGUID;
        }
      }
      T saved = base.Save();
      // Cleared on this instance and on the returned object, which may be a different instance, so
      // the next save starts with no stamps, edits, witness or import id.
      _savedDateTime = null;
      _savedByContactGUID = null;
      _changedValues = null;
      _witnessGUID = null;
      _importLogId = null;
      saved._savedDateTime = null;
      return saved;
    }

    /// <summary>
    /// Returns the live collection, or null when nothing has been recorded since the last save.
    /// </summary>
    public Dictionary<string, ChangedValue> GetChangedValues()
    {
      return _changedValues;
    }

    public Guid? WitnessGuid
    {
      get { return _witnessGUID; }
      set { _witnessGUID = value; }
    }

    public Guid? ImportLogId
    {
      get { return _importLogId; }
      set { _importLogId = value; }
    }

    /// <summary>
    /// Lets a subclass write an audit row of any change type. Building the command happens outside
    /// the try and can throw; running it happens only when a save time later than year 2000 is set,
    /// and errors while running it are caught and ignored.
    /// </summary>
    protected void LogChangeTracking(string updateType)
    {
      ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(this.GetType());
      ChangeTrackingPropertyAttribute[] changePropAttributes = ChangeTrackingPropertyAttribute.FromType(this.GetType());

      using (IDbConnection conn = DBMgr.GetDBConnection())
      using (IDbCommand chgCmd = CreateChangeCommand(conn, attr, changePropAttributes, updateType))
      {
        try
        {
          if (_savedDateTime != null && _savedDateTime.Value.Year > 2000) { chgCmd.ExecuteNonQuery(); _changedValues = null; }
        }
        catch { }
      }
    }
    /// <summary>
    /// An audit row is written only when tracking is enabled and there are recorded edits. The
    /// command is built before the base update, so the version read from the object is the
    /// pre-update value and is sent incremented by one.
    /// </summary>
    protected override void DataPortal_Update()
    {
      CheckEditRight();

      ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(this.GetType());
      if (attr.Enabled && _changedValues != null && _changedValues.Count > 0)
      {
        ChangeTrackingPropertyAttribute[] changePropAttributes = ChangeTrackingPropertyAttribute.FromType(this.GetType());
        using (IDbConnection conn = DBMgr.GetDBConnection())
        using (IDbCommand chgCmd = CreateChangeCommand(conn, attr, changePropAttributes, "U"))
        {
          base.DataPortal_Update();

          try
          {
            if (_savedDateTime != null && _savedDateTime.Value.Year > 2000) { chgCmd.ExecuteNonQuery(); _changedValues = null; }
          }
          catch { }
        }
      }
      else
      {
        base.DataPortal_Update();
      }
    }
    /// <summary>
    /// Unlike update and delete, the command is built after the base insert and insert does not
    /// increment the version. Passing false skips the audit row entirely.
    /// </summary>
    protected virtual void DataPortal_Insert(bool logChange)
    {
      CheckEditRight();

      if (logChange)
      {
        ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(this.GetType());
        if (attr.Enabled)
        {
          base.DataPortal_Insert();
          try
          {
            if (_savedDateTime != null && _savedDateTime.Value.Year > 2000)
            {

              using (IDbConnection conn = DBMgr.GetDBConnection())
              using (IDbCommand chgCmd = CreateChangeCommand(conn, attr, ChangeTrackingPropertyAttribute.FromType(this.GetType()), "I"))
              {
                chgCmd.ExecuteNonQuery(); _changedValues = null;
              }
            }
          }
          catch { }
        }
        else { base.DataPortal_Insert(); }
      }
      else { base.DataPortal_Insert(); }
    }
    /// <summary>
    /// Dispatches on the key type: an int key uses the id check, a Guid key the GUID check, and any
    /// other key type passes with no check.
    /// </summary>
    protected virtual void CheckEditRight()
    {
      if (EditRight != null && EditOrgKey != null)
      {
        if (EditOrgKey is int)
        {
          ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, (int)EditOrgKey, EditRight.Value);
        }
        else if (EditOrgKey is Guid)
        {
          ServerSecurityHelper.CheckUserAllowedByGUID(UserIdentity.LoggedInUser, (Guid)EditOrgKey, EditRight.Value);
        }
      }
    }
    protected override void DataPortal_Insert()
    {
      DataPortal_Insert(true);
    }
    /// <summary>
    /// Delete writes a row whenever tracking is enabled, even with no recorded edits; the command
    /// is built before the base delete runs.
    /// </summary>
    protected override void DataPortal_DeleteSelf()
    {
      CheckEditRight();

      ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(this.GetType());
      if (attr.Enabled)
      {
        ChangeTrackingPropertyAttribute[] changePropAttributes = ChangeTrackingPropertyAttribute.FromType(this.GetType());
        using (IDbConnection conn = DBMgr.GetDBConnection())
        using (IDbCommand chgCmd = CreateChangeCommand(conn, attr, changePropAttributes, "D"))
        {
          base.DataPortal_DeleteSelf();
          try
          {
            if (_savedDateTime != null && _savedDateTime.Value.Year > 2000) { chgCmd.ExecuteNonQuery(); _changedValues = null; }
          }
          catch { }
        }
      }
      else
      {
        base.DataPortal_DeleteSelf();
      }
    }
    /// <summary>
    /// Writes no per-property details for insert or delete, since the property list is empty;
    /// update still lists recorded edits.
    /// </summary>
    protected IDbCommand CreateChangeCommand(IDbConnection conn, ChangeTrackingAttribute attr, string changeType)
    {
      return CreateChangeCommand(conn, attr, new ChangeTrackingPropertyAttribute[] { }, changeType);
    }
    private IDbCommand CreateChangeCommand(IDbConnection conn, ChangeTrackingAttribute attr, ChangeTrackingPropertyAttribute[] propertyAttrs, string changeType)
    {
      return CreateChangeCommand(conn, attr, propertyAttrs, changeType, _savedByContactGUID, _savedDateTime);
    }
    /// <summary>
    /// Reads the object's GUID, version, parent, note, witness and import id through non-public
    /// instance fields named by the attribute, or by default names when unset. The GUID field must
    /// hold a Guid and the version field an int for the casts to succeed.
    /// </summary>
    internal IDbCommand CreateChangeCommand(IDbConnection conn, ChangeTrackingAttribute attr, ChangeTrackingPropertyAttribute[] propertyAttrs, string changeType, Guid? contactGuid, DateTime? savedDateTime)
    {
      FieldInfo guidField = this.GetType().GetField(attr.GUIDMember, BindingFlags.NonPublic | BindingFlags.Instance);
      FieldInfo versionField = this.GetType().GetField((attr.VersionMember??"_recordVersion"), BindingFlags.NonPublic | BindingFlags.Instance);
      FieldInfo parentGuidField = this.GetType().GetField((attr.ParentGUIDMember??"_parent"), BindingFlags.NonPublic | BindingFlags.Instance);
      FieldInfo changeReasonField = this.GetType().GetField((attr.NoteMember??"_changeReasonText"), BindingFlags.NonPublic | BindingFlags.Instance);
      FieldInfo witnessGuidField = this.GetType().GetField((attr.WitnessGUIDMember??"_witnessGUID"), BindingFlags.NonPublic | BindingFlags.Instance);
      FieldInfo importLogGuidField = this.GetType().GetField((attr.ImportLogGuidMember??"_importLogId"), BindingFlags.NonPublic | BindingFlags.Instance);

      Guid? changeObjectGUID = null;
      if (guidField != null)
      {
        changeObjectGUID = (Guid)guidField.GetValue(this);
      }
      int? changeNumber = null;
      if (versionField != null)
      {
        changeNumber = (int)versionField.GetValue(this);
        // Example: version field 3 gives @ObjectVersion 4 for "U" or "D" and 3 for "I".
        if (changeNumber != null && changeType != "I") { changeNumber++; }
      }

      Guid? parentObjectGUID = null;
      // The parent and note fields are used only when their declared types are Guid and string;
      // otherwise they are sent as null.
      if (parentGuidField != null && parentGuidField.FieldType == typeof(Guid))
      {
        parentObjectGUID = (Guid)parentGuidField.GetValue(this);
      }
      string changeNote = null;
      if (changeReasonField != null && changeReasonField.FieldType == typeof(string))
      {
        changeNote = (string)changeReasonField.GetValue(this);
      }
      Guid? witnessGuid = null;
      if (witnessGuidField != null)
      {
        witnessGuid = (Guid?)witnessGuidField.GetValue(this);
      }
      Guid? importGuid = null;
      if (importLogGuidField != null)
      {
        importGuid = (Guid?)importLogGuidField.GetValue(this);
      }
      var chgCmd = conn.CreateCommand();
      chgCmd.CommandText = Resources.SQLInsertChangeDetails;
      Database.BuildCommandParameters(chgCmd, new object[] {
        "@ContactGUID", contactGuid, 
          "@ObjectGUID", changeObjectGUID,
          "@ParentObjectGUID", parentObjectGUID,
          "@ObjectType", attr.TypeName,
          "@ObjectVersion", changeNumber,
          "@ChangeType", changeType,
          "@ChangeDateTime", savedDateTime,
          "@ChangeNote", changeNote,
          "@WitnessGUID", witnessGuid,
          "@ImportLogGuid", importGuid
        }, true);

      int detailsCount = 0;
      // Only updates list recorded edits. The loop breaks once 26 triples, @Field0 through
      // @Field25, have been added.
      if (_changedValues != null && changeType == "U")
      {

        foreach (string key in _changedValues.Keys)
        {
          ChangedValue value = _changedValues[key];
          string field = key, fromValue = value.OldValue, toValue = value.NewValue;
          if (propertyAttrs.Length > 0)
          {
            LookupPropertyFriendlyValues(conn, propertyAttrs, key, ref field, ref fromValue, ref toValue);
          }
          Database.BuildCommandParameters(chgCmd, new object[] {
          "@Field" + detailsCount, field,
          "@FromValue" + detailsCount, fromValue,
          "@ToValue" + detailsCount, toValue
        }, true);
          detailsCount++;
          if (detailsCount > 25) { break; }
        }
      }
      if (propertyAttrs.Length > 0)
      {
        // Inserts and deletes record property values read through public properties flagged for
        // that operation. A delete puts the value in FromValue and an insert in ToValue, with an
        // empty string on the other side.
        if (changeType == "I" || changeType == "D")
        {
          var values = new Dictionary<string, string>();
          foreach (var changePropAttr in propertyAttrs)
          {
            if ((changePropAttr.UseForDelete && changeType == "D") || (changePropAttr.UseForInsert && changeType == "I"))
            {
              if (!string.IsNullOrEmpty(changePropAttr.PropertyName))
              {
                var propInfo = this.GetType().GetProperty(changePropAttr.PropertyName);
                if (propInfo != null)
                {
                  object changeValue = propInfo.GetValue(this, null);
                  if (changeValue != null)
                  {
                    if (!string.IsNullOrEmpty(changePropAttr.TableName))
                    {
                      // A configured lookup table turns the stored key into its display value;
                      // otherwise the value is formatted as for edits.
                      changeValue = LookupPropertyFriendlyValues(conn, changePropAttr, changeValue.ToString());
                    }
                    else { changeValue = FormatChangedValue(changeValue); }
                    values.Add(changePropAttr.FriendlyName ?? changePropAttr.PropertyName, changeValue.ToString());
                  }
                }
              }
            }
          }
          if (values.Count > 0)
          {
            foreach (var value in values)
            {
              Database.BuildCommandParameters(chgCmd, new object[] {
              "@Field" + detailsCount, value.Key,
              "@FromValue" + detailsCount, changeType== "D" ? value.Value : "",
              "@ToValue" + detailsCount, changeType == "I" ? value.Value : ""
            }, true);
              detailsCount++;
            }
          }
        }
      }
      // Pads the unused slots up to index 25 with nulls so the insert statement always receives
      // the full parameter set; when 26 or more are filled, nothing is added.
      for (int i = detailsCount; i <= 25; i++)
      {
        Database.BuildCommandParameters(chgCmd, new object[] {
          "@Field" + i, null,
          "@FromValue" + i, null,
          "@ToValue" + i, null
        }, true);
      }
      return chgCmd;
    }


    /// <summary>
    /// Copies the recorded edits into the command unchanged, with no friendly-name or lookup
    /// translation and no count limit.
    /// </summary>
    protected void PopulateChangedValues(LogChangesCommand cmd)
    {
      if (_changedValues != null)
      {
        foreach (string key in _changedValues.Keys)
        {
          ChangedValue value = _changedValues[key];
          string field = key, fromValue = value.OldValue, toValue = value.NewValue;
          cmd.AddItem(field, fromValue, toValue);
        }
      }
    }

    /// <summary>
    /// Matches by property name or friendly name; if several attributes match, the last one wins.
    /// Without a match the field and both values stay as recorded.
    /// </summary>
    private void LookupPropertyFriendlyValues(IDbConnection conn, ChangeTrackingPropertyAttribute[] propertyAttrs, string fieldName, ref string changeField, ref string fromValue, ref string toValue)
    {
      ChangeTrackingPropertyAttribute propertyAttr = null;
      foreach (var attr in propertyAttrs)
      {
        if (attr.PropertyName == fieldName || attr.FriendlyName == fieldName)
        {
          propertyAttr = attr;
        }
      }
      if (propertyAttr != null)
      {
        changeField = propertyAttr.FriendlyName ?? changeField;
        if (!string.IsNullOrEmpty(propertyAttr.TableName))
        {
          fromValue = LookupPropertyFriendlyValues(conn, propertyAttr, fromValue);
          toValue = LookupPropertyFriendlyValues(conn, propertyAttr, toValue);
        }
      }
    }

    /// <summary>
    /// Reads the display column from the configured table with the NOLOCK hint, keyed by the given
    /// value. Empty, null or "&lt;NULL&gt;" values skip the query, and when no row matches the key
    /// is returned as it is.
    /// </summary>
    private string LookupPropertyFriendlyValues(IDbConnection conn, ChangeTrackingPropertyAttribute propertyAttr, string keyValue)
    {
      string sql = string.Format("SELECT {0} FROM {1} WITH (NOLOCK) WHERE {2} = @FieldValue", propertyAttr.TableNameField, propertyAttr.TableName, propertyAttr.TableKeyField);
      if (!string.IsNullOrEmpty(keyValue) && keyValue != "<NULL>")
      {
        using (IDbCommand lookupCmd = conn.CreateCommand())
        {
          lookupCmd.CommandText = sql;
          Database.BuildCommandParameters(lookupCmd, new object[]
          { 
            "@FieldValue", keyValue
          }, true);
          using (IDataReader lookupRead = lookupCmd.ExecuteReader())
          {
            // The first column of the first row must be a string for this cast to succeed.
            if (lookupRead.Read()) { keyValue = (string)lookupRead[0]; }
          }
        }
      }
      return keyValue;
    }

    /// <summary>
    /// Registers the tracking fields under a prefix scope; getState chooses between reading the
    /// values out and writing them back.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      using (SerializationInfo.PrefixValue pre = info.Prefix = new SerializationInfo.PrefixValue("bbb"))
      {
        GetOrSet(info, "_changedValues", ref _changedValues, getState);
        GetOrSet(info, "_savedByContactGUID", ref _savedByContactGUID, getState);
        GetOrSet(info, "_witnessGuid", ref _witnessGUID, getState);
        GetOrSet(info, "_importLogId", ref _importLogId, getState);
        GetOrSet(info, "_savedDateTime", ref _savedDateTime, getState);

      }
    }

    /// <summary>
    /// Holds the formatted original and latest values of one property, and serializes both for
    /// mobile transfer.
    /// </summary>
    [Serializable]
    public class ChangedValue : MobileObject
    {
      public string OldValue;
      public string NewValue;
      #region ObjectReferences
      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
        GetOrSet(info, "OldValue", ref OldValue, getState);
        GetOrSet(info, "NewValue", ref NewValue, getState);
      }
      #endregion ObjectReferences
    }
  }


  /// <summary>
  /// Implements common base functionality for business objects.
  /// </summary>
  /// <typeparam name="T">Type of the business object being defined.</typeparam>
  [Serializable]
  public abstract class BusinessListBase<T, C> : ValmenexHibernateBusinessListBase<T, C>
      where T : BusinessListBase<T, C>
    where C : BusinessBase<C>
  {
    /// <summary>
    /// Not nullable, so until Save stamps it its year is 1, which fails the year check and stops
    /// the list from logging.
    /// </summary>
    private DateTime _savedDateTime;
    private Guid? _savedByContactGuid;
    /// <summary>
    /// Stamps the time and user on every save whether or not tracking is enabled; the logged-in
    /// user must be present here.
    /// </summary>
    public override T Save()
    {
      _savedDateTime = DateTime.Now;
      _savedByContactGuid = UserIdentity.LoggedInUser.ContactGUID;
      return base.Save();
    }
    /// <summary>
    /// Captures each child's change type before the base update: new gives "I", deleted gives "D",
    /// any other dirty item gives "U", and items in the deleted list give "D". Errors while
    /// collecting are ignored.
    /// </summary>
    protected override void DataPortal_Update()
    {
      ChangeTrackingAttribute attr = ChangeTrackingAttribute.FromType(typeof(C));
      if (attr.Enabled)
      {
        List<KeyValuePair<string, C>> itemsToLog = new List<KeyValuePair<string, C>>();

        try
        {
          foreach (C item in this.Items)
          {
            if (item.IsNew || item.IsDeleted || item.IsDirty)
            {
              itemsToLog.Add(new KeyValuePair<string, C>(item.IsNew ? "I" : (item.IsDeleted ? "D" : "U"), item));
            }
          }
          foreach (C item in this.DeletedList)
          {
            itemsToLog.Add(new KeyValuePair<string, C>("D", item));
          }
        }
        catch { }
        base.DataPortal_Update();
        if (itemsToLog.Count > 0 && _savedDateTime.Year > 2000)
        {
          try
          {
            ChangeTrackingPropertyAttribute[] changePropAttributes = ChangeTrackingPropertyAttribute.FromType(this.GetType());
            // Property attributes declared on the list type take precedence; only when there are
            // none are the child type's attributes used.
            if (changePropAttributes.Length == 0) { changePropAttributes = ChangeTrackingPropertyAttribute.FromType(typeof(C)); }
            using (IDbConnection conn = DBMgr.GetDBConnection(true))
            {
              foreach (KeyValuePair<string, C> item in itemsToLog)
              {
                // Each child builds its own command with the list's user and time, after the list
                // update has run; errors during logging are caught and ignored.
                using (IDbCommand chgCmd = item.Value.CreateChangeCommand(conn, attr, changePropAttributes, item.Key, _savedByContactGuid, _savedDateTime))
                {
                  chgCmd.ExecuteNonQuery();
                }
              }
            }
          }
          catch (Exception) { }
        }
        return;
      }
      else
      {
        base.DataPortal_Update();
      }
    }

    protected override void RemoveItem(int index)
    {
      base.RemoveItem(index);
    }

    protected override void InsertItem(int index, C item)
    {
      base.InsertItem(index, item);
    }
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_savedDateTime", ref _savedDateTime, getState);
      GetOrSet(info, "_savedByContactGuid", ref _savedByContactGuid, getState);
    }

  }
}
