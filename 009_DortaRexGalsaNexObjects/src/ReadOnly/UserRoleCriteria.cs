/*
 * Holds the criteria for a user role lookup: a user GUID, an integer AlcId and an active-only
 * flag, carried through RegisterState under their field names.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  [Serializable]
  public class UserRoleCriteria : MobileObject
  {
    private int _alcId;
    private Guid _userId;
    private bool _onlyActive;

    public int AlcId
    {
      get { return _alcId; }
    }

    public Guid UserId
    {
      get { return _userId; }
    }

    public bool OnlyActive
    {
      get { return _onlyActive; }
    }

    private UserRoleCriteria()
    {
      // required by deserialization
    }

    /// <summary>
    /// Takes the user GUID first and AlcId second, the reverse of the field order, so positional
    /// callers must follow this order.
    /// </summary>
    public UserRoleCriteria(Guid userId, int alcId, bool onlyActive)
    {
      _alcId = alcId;
      _userId = userId;
      _onlyActive = onlyActive;
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_alcId", ref _alcId, getState);
      GetOrSet(info, "_userId", ref _userId, getState);
      GetOrSet(info, "_onlyActive", ref _onlyActive, getState);
    }
  }
}
