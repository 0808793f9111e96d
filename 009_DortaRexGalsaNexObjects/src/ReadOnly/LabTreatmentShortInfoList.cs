/*
 * Loads a patient's lab treatments that have not yet ended, as a read-only list of short infos.
 * GetActive builds a LabShortInfoCriteria, which records the patient and the local time at the
 * moment it is created, and sends it through DataPortal.Fetch. DataPortal_Fetch reads every lab
 * order (OrderTypeCode 'L') for that patient, sorted by Description, and keeps only rows whose
 * EndDateActual is later than that recorded time. GetActive can then append a stub entry after the
 * fetched rows.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly {

  [Serializable]
  public class LabTreatmentShortInfoList : ValmenexHibernateROBusinessListBase<LabTreatmentShortInfoList, LabTreatmentShortInfo> {
    #region Constructors

    protected LabTreatmentShortInfoList() { }

    #endregion

    #region Factory Methods

    /// <summary>
    /// With withStubForNew set, the result of LabTreatmentShortInfo.CreateStubForNew() goes in as
    /// the last item, after the filtered rows; when the patient has no active labs the list holds
    /// only the stub.
    /// </summary>
    public static LabTreatmentShortInfoList GetActive(Guid patientGuid, bool withStubForNew) {
      var result = DataPortal.Fetch<LabTreatmentShortInfoList>(new LabShortInfoCriteria(patientGuid));
      if (withStubForNew) {
        var stub = LabTreatmentShortInfo.CreateStubForNew();
        result.Add(stub);
      }
      return result;
    }

    #endregion

    #region Data Access

    #region Nested Types

    [Serializable]
    internal class LabShortInfoCriteria : MobileObject {
      private Guid _patientGuid;
      /// <summary>
      /// Set once where the criteria is built and serialized with it, so the cutoff comes from that
      /// point and not from where the fetch runs.
      /// </summary>
      private DateTime _localTime;

      private LabShortInfoCriteria() { }

      public LabShortInfoCriteria(Guid patientGuid) {
        _patientGuid = patientGuid;
        _localTime = DateTime.Now; //ignore this patient's timezone and return treatment's end date dependent on user's timezone
      }

      public Guid PatientGuid { get { return _patientGuid; } }

      public DateTime LocalTime { get { return _localTime; } }

      /// <summary>
      /// Both fields must be registered under these names for the criteria to round-trip; a field
      /// left out would reach the fetch with its default value.
      /// </summary>
      protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
        base.RegisterState(info, getState);
        GetOrSet<Guid>(info, "_patientGuid", ref _patientGuid, getState);
        GetOrSet<DateTime>(info, "_localTime", ref _localTime, getState);
      }
    }

    #endregion

    protected override void DataPortal_Fetch(object criteria) {
      // Get Criteria
      var crit = criteria as LabShortInfoCriteria;

      // Any other criteria type leaves the list empty without raising an error.
      if (crit == null) return;
      try {
        RaiseListChangedEvents = false;

        using (IDbConnection cn = DBMgr.GetDBConnection()) {
          using (IDbCommand cm = cn.CreateCommand()) {
            cm.CommandType = CommandType.Text;
            cm.CommandText = @"
SELECT t.GUID, t.Description, t.SpecimenType, t.LabTypeId, t.EndDate, t.EndDateOverride
	FROM tblTreatment t
	WHERE OrderTypeCode = 'L' AND PatientGUID = @PatientGuid
ORDER BY Description
";
            // Add parameters
            Database.BuildCommandParameters(cm, new object[] { "@PatientGuid", crit.PatientGuid }, true);

            using (var dr = new SafeDataReader(cm.ExecuteReader())) {
              IsReadOnly = false;
              while (dr.Read()) {
                var labInfo = new LabTreatmentShortInfo(dr);
                // The comparison is strict: a treatment whose EndDateActual equals the recorded
                // time exactly is dropped.
                if (labInfo.EndDateActual > crit.LocalTime) {
                  Add(labInfo);
                }
              }
              IsReadOnly = false;
            }
          }
          cn.Close();
        }
      } finally {
        // Restored in finally, so list change notifications come back on even when the query
        // throws.
        RaiseListChangedEvents = true;
      }
    }

    #endregion
  }
}
