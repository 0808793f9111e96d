/*
 * A list of OrganizationHold objects loaded through DataPortal.Fetch with a ListCriteria filter.
 * One Get returns the holds of a client app filtered by deleted state; the other returns a single
 * hold by id, or null.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
  [Serializable]
  public class OrganizationHolds : BusinessListBase<OrganizationHolds, OrganizationHold>
  {
    #region Constructors

    private OrganizationHolds()
    {
      // Allows existing holds to be edited and new ones to be added. Because MarkItemsAsChildren
      // returns false, the holds are not marked as children of the list.
      AllowEdit = true;
      AllowNew = true;
    }

    #endregion

    #region Public Properties

    protected override bool MarkItemsAsChildren
    {
        get { return false; }
    }

    #endregion

    #region Public Methods

    public static OrganizationHolds Get(Guid clientAppId, bool activeOnly)
    {
      // IsDeleted is compared with !activeOnly. With activeOnly true the list holds only holds
      // whose IsDeleted is false; with false it holds only deleted holds, not every hold.
      ListCriteria criteria = new ListCriteria(typeof(OrganizationHolds))
      {
        Filter =
          ExtraFilter.And(
            ExtraFilter.Equals(@"ClientAppId", clientAppId),
            ExtraFilter.Equals(@"IsDeleted", !activeOnly)
          )
      };
      var list = DataPortal.Fetch<OrganizationHolds>(criteria);
      return list;
    }

    public static OrganizationHold Get(Guid organizationHoldId)
    {
      ListCriteria criteria = new ListCriteria(typeof(OrganizationHolds))
      {
        Filter =
          ExtraFilter.Equals(@"Id", organizationHoldId)
      };
      var list = DataPortal.Fetch<OrganizationHolds>(criteria);
      // A lookup that matches nothing returns null rather than an empty list.
      if (list == null || list.Count == 0)
        return null;
      return list[0];
    }

    #endregion

    #region Serialization

    /// <summary>Method to return the current state of the object.</summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }

    #endregion
  }
}
