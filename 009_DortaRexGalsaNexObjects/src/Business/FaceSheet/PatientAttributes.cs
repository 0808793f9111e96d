/*
 * Loads and holds the PatientAttribute children of one patient for one face sheet group. Get
 * passes the patient and group in a Criteria to the data portal, whose fetch runs a SQL join from
 * attribute values to field definitions and sets each item's FieldType from the joined
 * DataEntryType. Add takes the field link and type from a FaceSheetField, and AddNewCore stamps
 * the patient GUID that Get stores on the list after the fetch.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;

using DortaRex.GalsaNex.Core;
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
    /// List of PatientAttributes for the given PatientRecord
    /// </summary>
    [Serializable]
    public class PatientAttributes : BusinessListBase<PatientAttributes, PatientAttribute>, IFaceSheetItemsList<PatientAttribute>
    {
        private Guid _patientGuid;

        #region Business Methods
        public PatientAttribute Add(FaceSheetField field)
        {
            // AddNewCore has already put the item in the list, so the field GUID and type are set
            // on an item that is in the list.
            PatientAttribute item = (PatientAttribute)AddNewCore();
            item.FieldGuid = field.Guid;
            item.FieldType = field.DataEntryType;
            return item;
        }

        protected override object AddNewCore()
        {
            PatientAttribute item = PatientAttribute.CreateChild(_patientGuid);
            Add(item);
            return item;
        }
        #endregion
        #region Factory Methods
        private PatientAttributes()
            : base()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static PatientAttributes Get(Guid patientGuid, FaceSheetGroup group)
        {
            // LazyInit is always false when the fetch comes from this factory.
            PatientAttributes value = DataPortal.Fetch<PatientAttributes>(new Criteria(false, patientGuid, group));
            value._patientGuid = patientGuid;
            return value;
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            // Criteria of any other type makes this cast throw InvalidCastException.
            Criteria criterium = (Criteria)criteria;
            string qry =
@"Select pa.*, fsf.DataEntryType
From tblPatientAttributeValue pa
Inner Join tblFaceSheetField fsf On pa.FieldGuid = fsf.Guid
Where fsf.GroupName = :groupName And pa.PatientGuid = :patientGuid";
            IList list;

            using (ISession session = DBMgr.OpenSession())
            {
                // FlushMode.Never keeps this read-only session from writing pending changes to the
                // database.
                session.FlushMode = FlushMode.Never;
                ISQLQuery iqry = session.CreateSQLQuery(qry);
                // Maps rows onto PatientAttribute; DataEntryType is not a mapped column, so it
                // comes as a scalar beside each entity.
                iqry.AddEntity(typeof(PatientAttribute));
                iqry.AddScalar("DataEntryType", NHibernateUtil.String);
                // The group goes through the same Model2Native conversion that FaceSheetField uses
                // when storing GroupName, so the parameter has the stored form.
                iqry.SetString("groupName", FaceSheetGroupHelper.Model2Native(criterium.Group));
                iqry.SetGuid("patientGuid", criterium.PatientGuid);
                // The session is closed right after the list is read; the loop below works on the
                // returned objects only.
                list = iqry.List();
                session.Close();
            }

            // Each row is an object array in the order the query registered its results: the
            // entity at index 0 and the DataEntryType string at index 1.
            foreach (object[] row in list)
            {
                PatientAttribute pa = (PatientAttribute)row[0];
                pa.FieldType = FaceSheetFieldTypeHelper.Native2Model((string)row[1]);
                pa.Init(criterium.LazyInit);
                Add(pa);
            }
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
        }
        #endregion

        /// <summary>
        /// Carries the fetch arguments through the data portal; RegisterState writes and reads all
        /// three fields so they arrive intact.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            private bool _lazyInit;
            public bool LazyInit
            {
                get { return _lazyInit; }
            }
            private Guid _patientGuid;
            public Guid PatientGuid
            {
                get { return _patientGuid; }
            }
            private FaceSheetGroup _group;
            public FaceSheetGroup Group
            {
                get { return _group; }
            }

            public Criteria()
            {
            }

            public Criteria(bool lazyInit, Guid patientGuid, FaceSheetGroup group)
            {
                _lazyInit = lazyInit;
                _patientGuid = patientGuid;
                _group = group;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_lazyInit", ref _lazyInit, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_group", ref _group, getState);
            }
        }
    }
}
