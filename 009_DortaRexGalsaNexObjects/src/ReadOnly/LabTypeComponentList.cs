/*
 * Provides a factory that fetches, through the base list class and a ListCriteria, all
 * LabTypeComponent rows whose IsDeleted column equals 0.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  [Serializable]
  public class LabTypeComponentList : ValmenexHibernateROBusinessListBase<LabTypeComponentList, LabTypeComponent>
  {
    #region Factory Methods

    /// <summary>
    /// Callers get instances through Get, which goes through DataPortal.Fetch.
    /// </summary>
    protected LabTypeComponentList() { }

    /// <summary>
    /// Returns all LabTypeComponents that are not deleted.
    /// </summary>
    public static LabTypeComponentList Get() {
      return DataPortal.Fetch<LabTypeComponentList>(new ListCriteria(typeof (LabTypeComponentList))
      {
        Filter = ExtraFilter.Equals<int>("IsDeleted", 0)
      });
    }

    #endregion //Factory Methods
  }
}
