/*
 * Lists that save themselves and purge deleted items within a given NHibernate session.
 */
using DortaRex.GalsaNex.Core.CSLACore;
using NHibernate;


namespace DortaRex.GalsaNex.Core {
    public interface IValmenexHibernateBusinessList {
        void PurgeDeleteList(ISession session);
        void Save(ISession session);
    }
}
