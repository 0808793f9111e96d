using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Base {
    /// <summary>
    /// Implements a Read-Only versionable NHibernateList. 
    /// Should be used for types that have reference data conversions.
    /// </summary>
    /// <typeparam name="T">Type of the read-only top list</typeparam>
    /// <typeparam name="C">Type of the read-only child inner list</typeparam>
	[Serializable()]
    public class NHibernateList<T, C> : ReadOnlyListBase<T, C>
        where C : ReadOnlyBase<C>
        where T : ReadOnlyListBase<T, C> {
        /// <summary>
        /// Loads the child items selected by a ListCriteria and seals the list again as read-only
        /// once it is filled.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria) {
            IList items = DBMgr.FetchList<C>((ListCriteria)criteria);

            // Change events stay off while items are added so that bound listeners do not see one
            // event per row; IsReadOnly is lifted only so that Add is allowed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            foreach (C item in items) {
                Add(item);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Runs the given SQL as a native query and maps each row to a C entity. Flush is turned
        /// off because the session only reads.
        /// </summary>
        protected void DataPortal_Fetch(string rawSQL) {
            IList items;
            using (ISession session = DBMgr.OpenSession()) {
                session.FlushMode = FlushMode.Never;
                ISQLQuery qry = session.CreateSQLQuery(rawSQL);
                qry.AddEntity(typeof(C));
                items = qry.List();
            }

            RaiseListChangedEvents = false;
            IsReadOnly = false;
            foreach (C item in items) {
                Add(item);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
