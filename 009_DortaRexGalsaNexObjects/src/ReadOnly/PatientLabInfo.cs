/*
 * Models a patient's lab results: PatientLabInfo holds one lab's header, its attachment and a list
 * of component results, and PatientLabInfoList loads them all for one patient. The fetch reads
 * joined rows in which a lab repeats once per component. Rows are grouped by the lab Guid in a
 * dictionary: the first row for each Guid supplies the header, and every row with a component adds
 * a PatientLabComponentInfo. The grouped labs are added to the list after the reader closes, and
 * the list is opened for writes during the fetch and locked again afterward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly {

  [Serializable]
  public class PatientLabInfo : ReadOnlyBase<PatientLabInfo>, IAttachmentProvider {
    #region Constructors

    private PatientLabInfo() { }

    /// <summary>
    /// Runs for every joined row, but the fetch keeps only the first instance per Guid; later
    /// instances are used only for their Id.
    /// </summary>
    public PatientLabInfo(SafeDataReader dr) {
      _id = dr.GetGuid("Guid");
      _labName = dr.GetString("Description");
      _labTypeId = dr.GetGuid("LabTypeId");
      _treatmentGuid = dr.GetGuid("TreatmentGuid");
      _labType = dr.GetString("LabType");
      _collected = dr.GetDateTime("Collected");
      _patientLabResultId = dr.IsDBNull("PatientLabResultId") ? (Guid?)null : dr.GetGuid("PatientLabResultId");
      _resultDateTime = dr.IsDBNull("ResultDateTime") ? (DateTime?)null : dr.GetDateTime("ResultDateTime");
      _notes = dr.GetString("Notes");
      // A null AttachmentGUID gives a provider with no attachment Guid, and a ScanStatus that does
      // not parse defaults to Pending.
      _attachmentProvider = new AttachmentProvider(dr.IsDBNull("AttachmentGUID") ? (Guid?) null : dr.GetGuid("AttachmentGUID"),
                                                   dr.GetString("FileName"), dr.GetString("ScanStatus").TryParse(VirusScanStatus.Pending));
    }

    #endregion
    private AttachmentProvider _attachmentProvider;
    private Guid _id;
    private string _labName;
    private Guid _labTypeId;
    private string _labType;
    private DateTime _collected;
    private Guid _treatmentGuid;
    private DateTime? _resultDateTime;
    private Guid? _patientLabResultId;
    private string _notes;
    private MobileList<PatientLabComponentInfo> _components = new MobileList<PatientLabComponentInfo>();

    #region Properties

    public Guid Id { get { return _id; } }
    public string LabName { get { return _labName; } }
    public Guid LabTypeId { get { return _labTypeId; } }
    public string LabType { get { return _labType; } }
    public DateTime Collected { get { return _collected; } }
    public Guid TreatmentGuid { get { return _treatmentGuid; } }
    public Guid TreatmentResultGuid { get { return _id; }  } //for bedbound
    public DateTime? ResultDateTime { get { return _resultDateTime; } }
    public Guid? PatientLabResultId { get {return _patientLabResultId;} }
    /// <summary>
    /// Depends only on ResultDateTime, regardless of whether any component has a result.
    /// </summary>
    public bool HasResult { get { return _resultDateTime.HasValue; } }
    public string Notes { get { return _notes; } }

    /// <summary>
    /// With two or more components, this lists the DetailedResults of those that have a result, one
    /// per line: component A with 5 and component B without a result give "A: 5". With exactly one
    /// component, its RawResult is returned without checking HasResult; with none, the result is
    /// null.
    /// </summary>
    public string Results {
      get {
        if (_components.Count > 1) {
          return string.Join("\n", _components.Where(x => x.HasResult).Select(x => x.DetailedResults));
        }

        return _components.Select(x => x.RawResult).FirstOrDefault();
      }
    }

    /// <summary>
    /// Returns the live backing list, so changes made through it change this object.
    /// </summary>
    public List<PatientLabComponentInfo> Components { get { return _components;}}
    public void AddComponent(PatientLabComponentInfo component) { Components.Add(component);}

    #endregion

    #region Common

    protected override object GetIdValue() { return _id; }

    #endregion

    #region IAttachment

    public bool HasAttachment { get { return _attachmentProvider.HasAttachment; } }
    public string AttachmentFileName { get { return _attachmentProvider.AttachmentFileName; } }
    public Guid AttachmentGuid { get { return _attachmentProvider.AttachmentGuid; } }
    public bool AttachmentIsLoaded { get { return _attachmentProvider.AttachmentIsLoaded; } }
    public DocumentAttachment Attachment { get { return _attachmentProvider.Attachment; } }
    public Image AttachmentFlag { get { return _attachmentProvider.AttachmentFlag; } }
    public VirusScanStatus AttachmentScanStatus { get { return _attachmentProvider.AttachmentScanStatus; } }

    /// <summary>
    /// Loading and the callback are handled entirely by the attachment provider.
    /// </summary>
    public void LoadAttachment(Action<IAttachmentProvider, string> onAttachmentLoaded) {
      _attachmentProvider.LoadAttachment(onAttachmentLoaded);
    }

    public void SetAttachment(DocumentAttachment documentAttachment) {
      _attachmentProvider.SetAttachment(documentAttachment);
    }

    #endregion


    #region шаг5 Serialization

    /// <summary>
    /// Keys must match on both ends; _components and _attachmentProvider travel with the header so
    /// Results and the attachment members still work after deserialization.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false) {
      base.RegisterState(info,getState);
      GetOrSet(info, "_components", ref _components, getState);
      GetOrSet(info, "_attachmentProvider", ref _attachmentProvider, getState);
      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_labName", ref _labName, getState);
      GetOrSet(info, "_labTypeId", ref _labTypeId, getState);
      GetOrSet(info, "_labType", ref _labType, getState);
      GetOrSet(info, "_collected", ref _collected, getState);
      GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
      GetOrSet(info, "_resultDateTime", ref _resultDateTime, getState);
      GetOrSet(info, "_patientLabResultId", ref _patientLabResultId, getState);
      GetOrSet(info, "_notes", ref _notes, getState);
    }

    #endregion

  }

  [Serializable]
  public class PatientLabInfoList : ValmenexHibernateROBusinessListBase<PatientLabInfoList, PatientLabInfo> {
    #region Factory Methods

    private PatientLabInfoList() { }

    /// <summary>
    /// Returns an empty list when the query yields no rows.
    /// </summary>
    public static PatientLabInfoList Get(Guid patientGuid) {
      return DataPortal.Fetch<PatientLabInfoList>(new Criteria(patientGuid));
    }

    #endregion

    #region Data Access

    #region Nested Types

    /// <summary>
    /// Carries only the patient Guid to the fetch; RegisterState lets it survive serialization.
    /// </summary>
    [Serializable]
    internal class Criteria : MobileObject {
      private Guid _patientGuid;

      private Criteria() { }

      public Criteria(Guid patientGuid) {
        _patientGuid = patientGuid;
      }

      public Guid PatientGuid { get { return _patientGuid; } }

      protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
        base.RegisterState(info, getState);
        GetOrSet<Guid>(info, "_patientGuid", ref _patientGuid, getState);
      }
    }


    #endregion

    protected override void DataPortal_Fetch(object criteria) {
      // Get Criteria
      var crit = criteria as Criteria;

      // Any other criteria type leaves the list empty.
      if (crit == null) return;
      try {
        RaiseListChangedEvents = false;
        // Opened for writes before any item is added; the finally block locks the list again even
        // if the query throws.
        IsReadOnly = false;

        using (IDbConnection cn = DBMgr.GetDBConnection()) {
          using (IDbCommand cm = cn.CreateCommand()) {
            cm.CommandType = CommandType.Text;
            
            //For reactivated labs, results entered during the previous order period are not displayed
            cm.CommandText = Resources.SQLGetLabInfoForPatient;

            // Add parameters
            Database.BuildCommandParameters(cm, "@PatientGuid", crit.PatientGuid);

            var infoDictionary = new Dictionary<Guid, PatientLabInfo>();

            using (var dr = new SafeDataReader(cm.ExecuteReader())) {
              while (dr.Read()) {
                var patientLabInfo = new PatientLabInfo(dr);
                // Only the first row for a Guid is stored; later rows for the same lab contribute
                // only components.
                if (!infoDictionary.ContainsKey(patientLabInfo.Id)) {
                  infoDictionary.Add(patientLabInfo.Id, patientLabInfo);
                }

                // Rows with a null LabTypeComponentId add no component, so a lab can end up with
                // an empty component list.
                if (!dr.IsDBNull("LabTypeComponentId")) {
                  var componentInfo = new PatientLabComponentInfo(dr);
                  infoDictionary[patientLabInfo.Id].AddComponent(componentInfo);
                }
              }
            }

            // Items are added only after the reader has been disposed.
            foreach (var kv in infoDictionary) {
              Add(kv.Value);
            }
          }
          cn.Close();
        }
      } finally {
        IsReadOnly = true;
        RaiseListChangedEvents = true;
      }
    }

    #endregion
  }
}
