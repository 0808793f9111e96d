using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.NHibernate;
using NHibernate;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// A business object mapped with NHibernate: it is fetched by its identity into itself, and
    /// saved (inserted, updated or deleted as its state says) in one transaction on the database
    /// its MapToDatabase attribute names.
    /// </summary>
    [Serializable]
    public abstract class ValmenexHibernateBusinessBase<T> : ValmenexBusinessBase<T>
        where T : ValmenexHibernateBusinessBase<T>
    {
        /// <summary>
        /// Writes this object in the caller's session.
        /// </summary>
        public virtual void Save(ISession session)
        {
            if (IsDeleted)
            {
                if (!IsNew) session.Delete(this);
                MarkNew();
            }
            else if (IsNew)
            {
                session.Save(this);
                MarkOld();
            }
            else
            {
                session.Update(this);
                MarkOld();
            }
        }

        /// <summary>
        /// Readies an object loaded from the database: it is old (saved) and clean. Classes add
        /// the loading of their children; fetches call it once the fields are read.
        /// </summary>
        protected virtual void Init()
        {
            MarkOld();
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            var identity = criteria as IdentityCriteria;
            if (identity == null)
                throw new NotSupportedException(GetType().Name + " is fetched by an IdentityCriteria.");
            // A criteria with a filter and no id fetches the first object the filter matches; when
            // none does, the object stays empty (its id unset).
            object id = identity.ObjectId ?? FetchObjectId(identity);
            if (id == null)
                return;
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(GetType()).FetchFrom))
            {
                session.FlushMode = FlushMode.Manual;
                session.Load(this, id);
            }
            Init();
        }

        /// <summary>
        /// The id of the first object of this class the criteria's filter matches, or null.
        /// </summary>
        protected Guid? FetchObjectId(IdentityCriteria criteria)
        {
            IList<Sql.Filtration.IFilterParameter> parameters;
            string hql = "SELECT id FROM " + GetType().FullName + criteria.GetWhereStatement(out parameters);
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(GetType()).FetchFrom))
            {
                session.FlushMode = FlushMode.Manual;
                IQuery query = session.CreateQuery(hql).SetMaxResults(1);
                NHibernateUtils.BuildQueryParameters(query, parameters);
                return (Guid?)query.UniqueResult();
            }
        }

        protected override void DataPortal_Insert()
        {
            SaveInTransaction();
        }

        protected override void DataPortal_Update()
        {
            SaveInTransaction();
        }

        protected override void DataPortal_DeleteSelf()
        {
            SaveInTransaction();
        }

        /// <summary>
        /// Loads the object the identity criteria names and deletes it.
        /// </summary>
        protected override void DataPortal_Delete(object criteria)
        {
            var identity = (IdentityCriteria)criteria;
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(GetType()).UpdateTo))
            using (ITransaction tx = session.BeginTransaction())
            {
                object obj = session.Get(identity.ObjectType ?? GetType(), identity.ObjectId);
                if (obj != null) session.Delete(obj);
                tx.Commit();
            }
        }

        private void SaveInTransaction()
        {
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(GetType()).UpdateTo))
            using (ITransaction tx = session.BeginTransaction())
            {
                Save(session);
                session.Flush();
                tx.Commit();
            }
        }
    }

    /// <summary>
    /// An editable list of NHibernate-mapped children: fetched with a ListCriteria (HQL), saved
    /// in one transaction (deleted children first, then the changed ones).
    /// </summary>
    [Serializable]
    public abstract class ValmenexHibernateBusinessListBase<T, C> : ValmenexBusinessListBase<T, C>, IValmenexHibernateBusinessList
        where T : ValmenexHibernateBusinessListBase<T, C>
        where C : ValmenexHibernateBusinessBase<C>
    {
        /// <summary>
        /// Whether fetched items are marked as children of the list (saved with it); a list
        /// whose items are saved one by one says false.
        /// </summary>
        protected virtual bool MarkItemsAsChildren
        {
            get { return true; }
        }

        public void PurgeDeleteList(ISession session)
        {
            foreach (C child in DeletedList)
                child.Save(session);
            DeletedList.Clear();
        }

        public virtual void Save(ISession session)
        {
            PurgeDeleteList(session);
            foreach (C child in this.Where(c => c.IsDirty).ToList())
                child.Save(session);
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            Load(DBMgr.FetchList<C>((ListCriteria)criteria));
        }

        /// <summary>
        /// Fetches the items with a SQL query (its parameters as the filters compile them).
        /// </summary>
        protected void DataPortal_Fetch(string rawSql, IList<Sql.Filtration.IFilterParameter> parameters)
        {
            Load(DBMgr.FetchList<C>(rawSql, parameters));
        }

        private void Load(IEnumerable<C> items)
        {
            RaiseListChangedEvents = false;
            foreach (C child in items)
            {
                child.MarkOldInternal();
                if (MarkItemsAsChildren) child.MarkAsChildInternal();
                Add(child);
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(typeof(C)).UpdateTo))
            using (ITransaction tx = session.BeginTransaction())
            {
                Save(session);
                session.Flush();
                tx.Commit();
            }
        }
    }

    /// <summary>
    /// A read-only list of NHibernate-mapped objects, fetched with a ListCriteria (HQL).
    /// </summary>
    [Serializable]
    public abstract class ValmenexHibernateROBusinessListBase<T, C> : ReadOnlyListBase<T, C>
        where T : ReadOnlyListBase<T, C>
    {
        protected override void DataPortal_Fetch(object criteria)
        {
            Load(DBMgr.FetchList<C>((ListCriteria)criteria));
        }

        /// <summary>
        /// Fetches the items with a SQL query (its parameters as the filters compile them).
        /// </summary>
        protected void DataPortal_Fetch(string rawSql, IList<Sql.Filtration.IFilterParameter> parameters)
        {
            Load(DBMgr.FetchList<C>(rawSql, parameters));
        }

        private void Load(IEnumerable<C> items)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            foreach (C item in items)
                Add(item);
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
