/*
 * WoundAttachmentInfo holds one attachment row's metadata and hands its attachment-specific
 * members to an AttachmentProvider built from the same row. WoundAttachmentInfoList fills itself
 * with such items through two factory methods: GetByRef looks up attachments by a reference GUID
 * and type, GetByWound by a wound GUID and type. Both pass a criteria object to DataPortal.Fetch,
 * and DataPortal_Fetch picks the SQL resource and parameters from the criteria's type, then adds
 * one item per returned row while the list is briefly writable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  [Serializable]
  public class WoundAttachmentInfo : ReadOnlyBase<WoundAttachmentInfo>, IAttachmentProvider
  {
    /// <summary>
    /// Built once in the constructor from the attachment id, file name and scan status and
    /// serialized with the other fields; the attachment members below all read through it.
    /// </summary>
    private AttachmentProvider _attachmentProvider;
    /// <summary>
    /// Kept as a number and turned into text only in Size.
    /// </summary>
    private int _sizeInKilobytes;

    private Guid _id;
    private Guid _refId;
    private Guid _refObjId;
    private string _title;
    private string _documentType;
    private DateTime _created;
    private string _description;

    private WoundAttachmentInfo() { }

    /// <summary>
    /// Reads every field from the reader's current row; the AttachId column supplies both the item
    /// Id and the id handed to the provider.
    /// </summary>
    public WoundAttachmentInfo(SafeDataReader dr)
    {
      _id = dr.GetGuid("AttachId");
      _refId = dr.GetGuid("RefId");
      _refObjId = dr.GetGuid("RefObjId");
      _title = dr.GetString("Title");
      _documentType = dr.GetString("DocumentType");
      _sizeInKilobytes = dr.GetInt32("SizeInKilobytes");
      _created = dr.GetDateTime("CreatedDateTime");

      _description = dr.GetString("Description");
      // The scan status text is parsed into VirusScanStatus with Pending passed as the fallback.
      _attachmentProvider = new AttachmentProvider(_id,dr.GetString("FileName"),EnumExtensions.TryParse(dr.GetString("ScanStatus"), VirusScanStatus.Pending));
    }

    public Guid Id
    {
      get { return _id; }
    }

    public Guid RefId
    {
      get { return _refId; }
    }

    public Guid RefObjId
    {
      get { return _refObjId; }
    }

    public string Title
    {
      get { return _title; }
    }

    public string DocumentType
    {
      get { return _documentType; }
    }

    /// <summary>
    /// Formats the stored kilobyte count as text, so 250 gives "250 KB"; no unit conversion
    /// happens.
    /// </summary>
    public string Size
    {
      get { return string.Format("{0} KB", _sizeInKilobytes); }
    }

    public DateTime Created
    {
      get { return _created; }
    }

    public string Description
    {
      get { return _description; }
    }


    /// <summary>
    /// Identity is the attachment Id.
    /// </summary>
    protected override object GetIdValue()
    {
      return Id;
    }

    public bool HasAttachment
    {
      get { return _attachmentProvider.HasAttachment; }
    }

    public string AttachmentFileName
    {
      get { return _attachmentProvider.AttachmentFileName; }
    }

    public Guid AttachmentGuid
    {
      get { return _attachmentProvider.AttachmentGuid; }
    }

    public bool AttachmentIsLoaded
    {
      get { return _attachmentProvider.AttachmentIsLoaded; }
    }

    public DocumentAttachment Attachment
    {
      get { return _attachmentProvider.Attachment; }
    }

    public Image AttachmentFlag
    {
      get { return _attachmentProvider.AttachmentFlag; }
    }

    public VirusScanStatus AttachmentScanStatus
    {
      get { return _attachmentProvider.AttachmentScanStatus; }
    }

    /// <summary>
    /// Forwards the callback to the provider; its signature takes an IAttachmentProvider and a
    /// string.
    /// </summary>
    public void LoadAttachment(Action<IAttachmentProvider, string> onAttachmentLoaded)
    {
      _attachmentProvider.LoadAttachment(onAttachmentLoaded);
    }

    /// <summary>
    /// Sets the attachment on the provider; this item keeps no attachment field of its own.
    /// </summary>
    public void SetAttachment(DocumentAttachment documentAttachment)
    {
      _attachmentProvider.SetAttachment(documentAttachment);
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_attachmentProvider", ref _attachmentProvider, getState);
      GetOrSet(info, "_sizeInKilobytes", ref _sizeInKilobytes, getState);
      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_refId", ref _refId, getState);
      GetOrSet(info, "_refObjId", ref _refObjId, getState);
      GetOrSet(info, "_title", ref _title, getState);
      GetOrSet(info, "_documentType", ref _documentType, getState);
      GetOrSet(info, "_created", ref _created, getState);
      GetOrSet(info, "_description", ref _description, getState);
    }
  }

  [Serializable]
  public class WoundAttachmentInfoList : ValmenexHibernateROBusinessListBase<WoundAttachmentInfoList, WoundAttachmentInfo>
  {
    /// <summary>
    /// Criteria for lookup by a reference GUID; RefType defaults to Wound in the constructor.
    /// </summary>
    [Serializable]
    internal class AttachementCriteria : MobileObject
    {
      private Guid _refId;
      private DocumentReferenceType _refType;

      public Guid RefId
      {
        get { return _refId; }
      }

      public DocumentReferenceType RefType
      {
        get { return _refType; }
      }

      private AttachementCriteria()
      {
        // required by deserialization
      }

      public AttachementCriteria(Guid refId, DocumentReferenceType refType = DocumentReferenceType.Wound)
      {
        _refId = refId;
        _refType = refType;
      }

      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
        GetOrSet(info, "_refId", ref _refId, getState);
        GetOrSet(info, "_refType", ref _refType, getState);
      }
    }

    /// <summary>
    /// Criteria for lookup by wound GUID; here the reference type has no default and must be given.
    /// </summary>
    [Serializable]
    internal class WoundAttachementCriteria : MobileObject
    {
      private Guid _woundId;
      private DocumentReferenceType _refType;

      public Guid WoundId
      {
        get { return _woundId; }
      }

      public DocumentReferenceType RefType
      {
        get { return _refType; }
      }

      private WoundAttachementCriteria()
      {
        // required by deserialization
      }

      public WoundAttachementCriteria(Guid woundId, DocumentReferenceType refType)
      {
        _woundId = woundId;
        _refType = refType;
      }

      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
        GetOrSet(info, "_woundId", ref _woundId, getState);
        GetOrSet(info, "_refType", ref _refType, getState);
      }
    }


    private WoundAttachmentInfoList()
    {
    }

    /// <summary>
    /// With no refType argument the lookup uses DocumentReferenceType.Wound.
    /// </summary>
    public  static WoundAttachmentInfoList GetByRef(Guid refId, DocumentReferenceType refType = DocumentReferenceType.Wound)
    {
      return DataPortal.Fetch<WoundAttachmentInfoList>(new AttachementCriteria(refId, refType));
    }


    public static WoundAttachmentInfoList GetByWound(Guid woundId, DocumentReferenceType refType)
    {
      return DataPortal.Fetch<WoundAttachmentInfoList>(new WoundAttachementCriteria(woundId, refType));
    }


    /// <summary>
    /// Criteria arrive as object and are told apart with as-casts; any other type returns at once
    /// and leaves the list empty. AttachementCriteria is checked first when choosing the SQL and
    /// parameters.
    /// </summary>
    protected override void DataPortal_Fetch(object criteria)
    {
      var crWoundAttachementCriteria = criteria as WoundAttachementCriteria;
      var crAttachementCriteria = criteria as AttachementCriteria;
      
      if (crAttachementCriteria == null && crWoundAttachementCriteria==null)
      {
        return;
      }

      // The finally block turns list change events back on even when opening the connection or
      // running the query throws.
      try
      {
        RaiseListChangedEvents = false;
        using (IDbConnection cn = DBMgr.GetDBConnection())
        {
          using (IDbCommand cmd = cn.CreateCommand())
          {

            cmd.CommandType = CommandType.Text;
            if (crAttachementCriteria != null)
            {
              cmd.CommandText = Resources.SQLGetDocumentAttachmentsByRef;
              // Both branches send RefType as the enum member's name through ToString, not its
              // numeric value.
              cmd.BuildCommandParameters(new object[]
              {
               "@RefId",crAttachementCriteria.RefId,
               "@RefType",crAttachementCriteria.RefType.ToString()
              }, true);
            }
            else if (crWoundAttachementCriteria != null)
            {
              cmd.CommandText = Resources.SQLGetDocumentAttachmentsForWound;
              cmd.BuildCommandParameters(new object[]
              {
               "@WoundId",crWoundAttachementCriteria.WoundId,
               "@RefType",crWoundAttachementCriteria.RefType.ToString()
              }, true);
            }
            // Each row becomes one WoundAttachmentInfo; an empty result leaves the list empty.
            using (var dr = new SafeDataReader(cmd.ExecuteReader()))
            {
              IsReadOnly = false;
                while (dr.Read())
                {
                  var item = new WoundAttachmentInfo(dr);
                  Add(item);
                }
              IsReadOnly = true;
              
            }
          }
          cn.Close();
        }
      }
      finally
      {
        RaiseListChangedEvents = true;
      }
    }


    /// <summary>
    /// The list has no fields of its own, so only the base state is registered.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }
  }
}
