/*
 * Holds the PatientContact children of one patient and one contact type, fetched through the data
 * portal with a filter on both. Get keeps the patient and type on the list, Add and AddNewCore
 * stamp them onto each new contact, and RegisterState carries them across serialization.
 */
using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// List of PatientContacts for the given PatientRecord
    /// </summary>
    [Serializable]
    public class PatientContacts : BusinessListBase<PatientContacts, PatientContact>, IFaceSheetItemsList<PatientContact>
    {
        private Guid _patientGuid;
        private ContactType _contactType;

        #region Business Methods
        public PatientContact Add(FaceSheetField field)
        {
            PatientContact item = (PatientContact)AddNewCore();
            // The type comes from the list, and its setter stores the same ContactTypeHelper
            // native form that Get filters on, so a saved contact shows up in a later fetch of
            // this list.
            item.ContactType = _contactType;
            item.FieldGuid = field.Guid;
            return item;
        }

        protected override object AddNewCore()
        {
            // Only the patient is set here; a contact added through AddNewCore directly, not
            // through Add, gets no contact type or field link.
            PatientContact item = PatientContact.CreateChild(_patientGuid);
            Add(item);
            return item;
        }
        #endregion
        #region Factory Methods
        private PatientContacts()
            : base()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static PatientContacts Get(Guid patientGuid, ContactType contactType)
        {
            PatientContacts value = DataPortal.Fetch<PatientContacts>(
                new ListCriteria(typeof(PatientContacts))    // implmentation Type
                {
                    Filter = ExtraFilter.And(
                            ExtraFilter.Equals("PatientGuid", patientGuid),
                            ExtraFilter.Equals("ContactType", ContactTypeHelper.Model2Native(contactType)))
                });

            // The patient Guid and contact type are stored after the fetch.
            value._patientGuid = patientGuid;
            value._contactType = contactType;
            return value;
        }
        #endregion
        #region Framework Support

        /// <summary>
        /// Serialize collections of this object
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_contactType", ref _contactType, getState);
        }
        #endregion
    }
}
