/*
 * Editable list of one patient's insurer entries, loaded by patient Guid through the data portal.
 * Get fetches rows filtered on PatientGuid and then stores that Guid on the list. AddNewCore
 * passes the Guid to PatientInsurer.CreateChild, so new children belong to the same patient, and
 * RegisterState carries it through serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
  [Serializable]
  public class PatientInsurers
    : BusinessListBase<PatientInsurers, PatientInsurer>, IFaceSheetItemsList<PatientInsurer>
  {
    private Guid _patientGuid;

    /// <summary>
    /// AddNewCore already adds the new child to the list, so this only links it to the field's
    /// Guid.
    /// </summary>
    public PatientInsurer Add(FaceSheetField field)
    {
      var item = (PatientInsurer) AddNewCore();
      item.FieldGuid = field.Guid;
      return item;
    }

    protected override object AddNewCore()
    {
      var item = PatientInsurer.CreateChild(_patientGuid);
      Add(item);
      return item;
    }

    private PatientInsurers()
    {
      AllowEdit = true;
      AllowNew = true;
      AllowRemove = true;
    }

    internal static PatientInsurers Get(Guid patientGuid)
    {
      PatientInsurers list = DataPortal.Fetch<PatientInsurers>(
        new ListCriteria(typeof (PatientInsurers))
        {
          Filter = ExtraFilter.Equals("PatientGuid", patientGuid)
        });
      // Set after the fetch returns; until then the field is Guid.Empty.
      list._patientGuid = patientGuid;
      return list;
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
    }
  }
}
