/*
 * Maps the PartnerSoftware table into read-only items through NHibernate attributes.
 * PartnerSoftwareList fetches every row and then puts a "-- SELECT --" stub at the front. The stub
 * comes from GetStubItem and is added after the fetch, so it does not come from the table. Both
 * classes move their state through RegisterState for mobile serialization.
 */
using System;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(0, Table = "PartnerSoftware", Lazy = false)]
    public class PartnerSoftware : ReadOnlyBase<PartnerSoftware>
    {
        /// <summary>
        /// The id generator is "assigned", so each row's Id comes from the table itself. NHibernate
        /// reads and writes the field directly and never goes through the property.
        /// </summary>
        [Id(Name = "_id", Column = "Id", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid")]
        [Generator(1, Class = "assigned")]
        private Guid _id;

        [Property(Column = "Title", Type = "String", Access = "field")]
        private string _title;

        public Guid Id
        {
            get { return _id; }
            private set { }
        }

        public string Title
        {
            get { return _title; }
            private set { }
        }

        /// <summary>
        /// The fixed id of one particular partner, used for comparison with Id.
        /// </summary>
        public static readonly Guid PointClickCare_PartnerId = new Guid("071613E3-E21F-4DC0-BAC3-6D8CC443DE5B");
        
        public PartnerSoftware(){}

        /// <summary>
        /// The stub uses Guid.Empty as its id and the same placeholder text as the FacilityTypes
        /// list.
        /// </summary>
        internal static PartnerSoftware GetStubItem()
        {
            return new PartnerSoftware 
            { 
                _id = Guid.Empty, 
                _title = "-- SELECT --"
            };
        }

        protected override object GetIdValue() { return _id; }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet<Guid>(info, "_id", ref _id, getState);
            GetOrSet<string>(info, "_title",  ref _title, getState);
        }
    }

    [Serializable()]
    public class PartnerSoftwareList : ValmenexHibernateROBusinessListBase<PartnerSoftwareList, PartnerSoftware>
    {
        private PartnerSoftwareList() { }

        public static PartnerSoftwareList Get()
        {
            var listToReturn = DataPortal.Fetch<PartnerSoftwareList>(new ListCriteria(typeof(PartnerSoftwareList)));

            // The fetched list is read-only, so it is opened briefly to insert the stub at index 0
            // and then closed again. The caller gets a read-only list whose first item is the
            // stub.
            listToReturn.IsReadOnly = false;
            listToReturn.Insert(0, PartnerSoftware.GetStubItem());
            listToReturn.IsReadOnly = true;

            return listToReturn;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
