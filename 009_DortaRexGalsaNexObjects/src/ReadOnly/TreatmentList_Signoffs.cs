/*
 * Loads a patient's treatments whose NeedsAcknowledgement is "Y" through the DataPortal. The
 * OfflineClass attribute asks for local fetching to be preferred. After the base fetch fills the
 * list, every loaded TreatmentInfo has GetItemLocal called on it.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Read-only mobile collection.
    /// </summary>
    [System.Serializable]
    [DortaRex.GalsaNex.Core.Offline.OfflineClass(PreferFetchLocal = true)]
  public class TreatmentList_Signoffs : ValmenexHibernateROBusinessListBase<TreatmentList, TreatmentInfo>
  {
    #region Business Methods
    protected TreatmentList_Signoffs() { }

    public static TreatmentList_Signoffs Get(System.Guid patientGuid)
    {

      return DataPortal.Fetch<TreatmentList_Signoffs>(new ListCriteria(typeof(TreatmentList_Signoffs))
      {
        Filter = ExtraFilter.And(
                    ExtraFilter.Equals("PatientGuid", patientGuid),
                    ExtraFilter.Equals(nameof(TreatmentInfo.NeedsAcknowledgement),"Y"))
      });
    }
    #endregion
      #region Common

      protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }

    #endregion

    /// <summary>
    /// The base fetch must run first, because the loop walks the items it loaded.
    /// </summary>
    private void DataPortal_Fetch(object criteria)
    {
      base.DataPortal_Fetch(criteria);

      foreach (TreatmentInfo treatment in this)
      {
        treatment.GetItemLocal();
      }
    }
    }
}
