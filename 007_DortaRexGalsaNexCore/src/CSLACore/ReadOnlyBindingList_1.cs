using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.CSLACore
{  
  /// <summary>
  ///	Provide simple list/collection functionality without
  /// requiring the complexities of business object 
  /// or editable collection behaviors.
  /// </summary>
  /// <typeparam name="C">
  /// Type of the child objects contained in
  /// the list.
  /// </typeparam>
  [Serializable()]
  public abstract class ReadOnlyBindingList<C> : ExtendedBindingList<C>, IBusinessObject
  {
    #region IsReadOnly

    /// <summary>
    /// Gets a value indicating whether this object is read only.
    /// </summary>
    public bool IsReadOnly
    {
      get { return _isReadOnly; }
      protected set { _isReadOnly = value; }
    }
    /// <summary>
    /// Starts true, so every add, insert, set, remove or clear throws until a subclass sets
    /// IsReadOnly to false.
    /// </summary>
    private bool _isReadOnly = true;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an instance of the object.
    /// </summary>
    protected ReadOnlyBindingList()
    {
      // ListChanged is suppressed while the Allow flags are set, so binding clients get no reset
      // notifications during construction.
      RaiseListChangedEvents = false;
      AllowEdit = false;
      AllowRemove = false;
      AllowNew = false;
      RaiseListChangedEvents = true;
    }

    #endregion

    #region Clear, Add, Insert, Remove

    /// <summary>
    /// Clears the collection.
    /// </summary>
    protected override void ClearItems()
    {
      if (!IsReadOnly)
      {
        // AllowRemove is lifted only for the base call and then put back, so the list's public
        // remove setting is unchanged afterwards.
        bool old = AllowRemove;
        AllowRemove = true;
        base.ClearItems();
        AllowRemove = old;
      }
      else
        throw new NotSupportedException(Core.Properties.Resources.ClearInvalidException);
    }

    /// <summary>
    /// Returns a new object to be added to the collection.
    /// </summary>
    /// <returns></returns>
    protected override object AddNewCore()
    {
      if (!IsReadOnly)
        return base.AddNewCore();
      else
        throw new NotSupportedException(Core.Properties.Resources.InsertInvalidException);
    }

    /// <summary>
    /// Inserts an item into the collection at the
    /// specified index.
    /// </summary>
    /// <param name="index">The zero-based index where the item should be located.</param>
    /// <param name="item">The item value.</param>
    protected override void InsertItem(int index, C item)
    {
      if (!IsReadOnly)
        base.InsertItem(index, item);
      else
        throw new NotSupportedException(Core.Properties.Resources.InsertInvalidException);
    }

    /// <summary>
    /// Removes the item at the
    /// specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the item which should
    /// be removed.</param>
    protected override void RemoveItem(int index)
    {
      if (!IsReadOnly)
      {
        bool old = AllowRemove;
        // BindingList refuses RemoveItem while AllowRemove is false, so it is enabled just for
        // this call.
        AllowRemove = true;
        base.RemoveItem(index);
        AllowRemove = old;
      }
      else
        throw new NotSupportedException(Core.Properties.Resources.RemoveInvalidException);
    }

    #endregion

    #region Set

    /// <summary>
    /// Sets an item into the collection at the
    /// specified index.
    /// </summary>
    /// <param name="index">The zero-based index where the item should be located.</param>
    /// <param name="item">The item value.</param>
    protected override void SetItem(int index, C item)
    {
      if (!IsReadOnly)
        base.SetItem(index, item);
      else
        throw new NotSupportedException(Core.Properties.Resources.ChangeInvalidException);
    }
    #endregion

    #region Sort

    /// <summary>
    /// Sorts the list. The implementation is suboptimal
    /// because it copies the items in the list to a temporary
    /// list, clears the current list and repopulates it.
    /// </summary>
    /// <param name="propertyName"></param>
    protected void Sort(string propertyName)
    {
      // Only a public property of C with exactly this name is found; a wrong name or wrong case
      // throws below.
      PropertyInfo p = typeof(C).GetProperty(propertyName);
      if (p == null)
        throw new ArgumentException("Cannot access sort field '" + propertyName + "' in " + 
          typeof(C).Name + " class.");
      var tmp = new SortedList<String, C>();
      int seq = 0;
      foreach (C item in this)
      {
        // The key is the property text followed by a ten-digit sequence, so equal values don't
        // collide in the SortedList and keep their original order. For example, "Smith" at
        // position 3 becomes "Smith0000000003". Values compare as text, so 10 sorts before 9, and a null
        // value leaves only the sequence.
        String val = p.GetValue(item, null)?.ToString() + 
          (seq++).ToString("0000000000");
        tmp.Add(val, item);
      }
      // These base calls skip this class's IsReadOnly checks, so a read-only list can still be
      // sorted.
      base.ClearItems();
      seq = 0;
      foreach (C item in tmp.Values)
        base.InsertItem(seq++, item);
    }
    #endregion

    #region Serialization Handling

    /// <summary>
    /// Handle get and set state events.
    /// </summary>
    /// <param name="info">Serialization info object.</param>
    /// <param name="getState">True if this is a get state event.</param>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      // The prefix keeps this class's keys apart from the keys the base class registers.
      using (info.Prefix = new SerializationInfo.PrefixValue("robl."))
      {
        // When getState is true the field is written into info; otherwise it is read back from it.
        GetOrSet<Boolean>(info, "_isReadOnly", ref _isReadOnly, getState);
      }

    }
    #endregion
  }

  #region Events

  /// <summary>
  /// Event arguments for the RemovingItem event.
  /// </summary>
  public class RemovingItemEventArgs : EventArgs
  {
    private object _removingItem;

    /// <summary>
    /// The item that is being removed from the collection.
    /// </summary>
    public object RemovingItem
    {
      get { return _removingItem; }
    }

    /// <summary>
    /// Creates an instance of the arguments.
    /// </summary>
    /// <param name="removingItem">The item being removed.</param>
    public RemovingItemEventArgs(object removingItem)
    {
      _removingItem = removingItem;
    }
  }

  /// <summary>
  /// Event arguments for the Saved event of
  /// the object.
  /// </summary>
  public class SavedEventArgs : EventArgs
  {
    private object _newObject;

    /// <summary>
    /// Gets the new object reference
    /// after the save.
    /// </summary>
    public object NewObject
    {
      get { return _newObject; }
    }

    /// <summary>
    /// Creates an instance of the object.
    /// </summary>
    /// <param name="newObject">
    /// A reference to the new (saved) version of the object.
    /// </param>
    public SavedEventArgs(object newObject)
    {
      _newObject = newObject;
    }
  }
  #endregion
}
