/*
 * Maps one row of the ClientAppOrganizationHold table through NHibernate attributes. Each row
 * links an organization to a client app and a client app release, with notes, a deleted flag and
 * created/modified audit fields. NHibernate reads and writes the fields directly, while the public
 * properties go through the base class's GetPropertyValue and SetPropertyValue. Init sets the
 * client app before saving. Save stamps the audit fields with the logged-in user and the local
 * time, then hands off to the base save. RegisterState lists every mapped field so the object
 * survives mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
  /// <summary>
  /// ChangeTracking names _id as the record's Guid and _organizationId as its parent Guid. The
  /// Class mapping turns off lazy loading and selects the row before each update.
  /// </summary>
  [Serializable]
  [ChangeTracking(TypeName = "OrganizationHold", Enabled = true, GUIDMember = "_id", ParentGUIDMember = "_organizationId")]
  [NHibernate.Mapping.Attributes.Class(Lazy = false, Table = "ClientAppOrganizationHold", SelectBeforeUpdate = true)]
  public class OrganizationHold : BusinessBase<OrganizationHold>
  {
    #region Private Fields

    /// <summary>
    /// On insert, NHibernate generates the id with its guid.comb generator. Guid.Empty is the
    /// unsaved value, so an object still holding the default id is inserted rather than updated.
    /// </summary>
    [NHibernate.Mapping.Attributes.Id(
      Name = "_id",
      Column = "Id",
      Type = "Guid",
      UnsavedValue = @"{00000000-0000-0000-0000-000000000000}",
      Access = "field")]
    [NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
    private Guid _id = Guid.Empty;
    [NHibernate.Mapping.Attributes.Property(
      Column = "OrganizationId",
      Type = "Guid",
      Access = "field",
      NotNull = true)]
    private Guid _organizationId = Guid.Empty;
    /// <summary>
    /// Has no public setter. It is assigned only by Init, by NHibernate through field access, or by
    /// deserialization.
    /// </summary>
    [NHibernate.Mapping.Attributes.Property(
      Column = "ClientAppId",
      Type = "Guid",
      Access = "field",
      NotNull = true)]
    private Guid _clientAppId = Guid.Empty;
    [NHibernate.Mapping.Attributes.Property(
      Column = "ClientAppReleaseId",
      Type = "Guid",
      Access = "field",
      NotNull = true)]
    private Guid _clientAppReleaseId = Guid.Empty;
    /// <summary>
    /// OrganizationHolds.Get filters on this column, so setting it to true drops the hold from
    /// lists fetched with activeOnly true.
    /// </summary>
    [NHibernate.Mapping.Attributes.Property(
      Column = "IsDeleted",
      Type = "Boolean",
      Access = "field",
      NotNull = true)]
    private bool _isDeleted = false;
    [NHibernate.Mapping.Attributes.Property(
      Column = "Notes",
      Type = "String",
      Access = "field")]
    private string _notes;
    [NHibernate.Mapping.Attributes.Property(
      Column = "CreatedByUserId",
      Type = "Guid",
      Access = "field",
      NotNull = true)]
    private Guid _createdByUserId = Guid.Empty;
    [NHibernate.Mapping.Attributes.Property(
      Column = "LastModifiedUserId",
      Type = "Guid",
      Access = "field",
      NotNull = true)]
    private Guid _lastModifiedUserId = Guid.Empty;
    /// <summary>
    /// Nullable in memory while the column is mapped NotNull. It stays null until the first Save,
    /// which checks HasValue to decide whether to stamp the creation fields.
    /// </summary>
    [NHibernate.Mapping.Attributes.Property(
      Column = "CreatedDateTime",
      Type = "DateTime",
      Access = "field",
      NotNull = true)]
    private DateTime? _createdDateTime = null;
    [NHibernate.Mapping.Attributes.Property(
      Column = "LastModifiedDateTime",
      Type = "DateTime",
      Access = "field",
      NotNull = true)]
    private DateTime _lastModifiedDateTime;

    #endregion

    #region Constructors

    public OrganizationHold()
    {
    }

    #endregion

    #region Public Properties

    public Guid ClientAppId
    {
        get { return GetPropertyValue(_clientAppId); }
    }

    public Guid ClientAppReleaseId
    {
      get { return GetPropertyValue(_clientAppReleaseId); }
      set { SetPropertyValue(ref _clientAppReleaseId, value, @"ClientAppReleaseId"); }
    }

    public Guid CreatedByUserId
    {
      get { return GetPropertyValue(_createdByUserId); }
    }

    public DateTime? CreatedDateTime
    {
      get { return GetPropertyValue(_createdDateTime); }
    }

    /// <summary>
    /// Read straight from the field rather than through GetPropertyValue, and has no setter. It
    /// stays Guid.Empty until NHibernate assigns it on save or load.
    /// </summary>
    public Guid Id { get { return _id; } }

    public bool IsDeleted
    {
      get { return GetPropertyValue(_isDeleted); }
      set { SetPropertyValue(ref _isDeleted, value, @"IsDeleted"); }
    }

    public DateTime LastModifiedDateTime
    {
      get { return GetPropertyValue(_lastModifiedDateTime); }
    }
    public Guid LastModifiedUserId
    {
      get { return GetPropertyValue(_lastModifiedUserId); }
    }
    public string Notes
    {
      get { return GetPropertyValue(_notes); }
      set { SetPropertyValue(ref _notes, value, @"Notes"); }
    }
    public Guid OrganizationId
    {
      get { return GetPropertyValue(_organizationId); }
      set { SetPropertyValue(ref _organizationId, value, @"OrganizationId"); }
    }

    /// <summary>
    /// Gives the base class the Guid id as this object's identity value.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Copies only the app's Id. Passing null leaves ClientAppId as Guid.Empty.
    /// </summary>
    public void Init(ClientApp clientApp)
    {
      _clientAppId = clientApp == null ? Guid.Empty : clientApp.Id;
    }

    public override void Save(ISession session)
    {
      // The creation fields are stamped only while _createdDateTime is still null, so later saves
      // keep the original creator and time. Both stamps read UserIdentity.LoggedInUser, so a
      // logged-in user is needed at this point.
      if (!_createdDateTime.HasValue)
      {
        _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
        _createdDateTime = DateTime.Now;
      }
      // The modification fields are refreshed on every save, using local time from DateTime.Now.
      _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
      _lastModifiedDateTime = DateTime.Now;
      // The stamps are set before the base save so they are written with the row. AcceptChanges
      // runs afterwards so the object is treated as unchanged once saved.
      base.Save(session);
      AcceptChanges();
    }

    #endregion

    #region Serialization

    /// <summary>Method to return the current state of the object.</summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      // The keys are the field names and must stay unchanged, so that state written before
      // serialization matches what is read back after it.
      base.RegisterState(info, getState);
      GetOrSet(info, "_clientAppId", ref _clientAppId, getState);
      GetOrSet(info, "_clientAppReleaseId", ref _clientAppReleaseId, getState);
      GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
      GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
      GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
      GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
      GetOrSet(info, "_notes", ref _notes, getState);
      GetOrSet(info, "_organizationId", ref _organizationId, getState);
    }

    #endregion
  }
}
