/*
 * Turns the flat, non-deleted rows of PatientWoundLocations into a three-level tree:
 * WoundLocationList holds one WoundLocationArea per distinct View, each area holds one
 * WoundLocationGeneral per distinct LocationGeneral, and each of those holds a
 * WoundLocationDetails for each row with a non-blank LocationDetail. Each row passes down the
 * levels through DataPortal_Fetch, AddLocationToList and AddLocationDetailToList, and the first
 * row for an area or general location supplies that node's Id. CreateStub builds nodes with an
 * empty Id that come from no row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  [Serializable]
  public class WoundLocationArea : ReadOnlyBase<WoundLocationArea>
  {
    private string _title;
    private Guid _id;

    public string Title
    {
      get { return _title; }
    }

    public Guid Id
    {
      get { return _id; }
    }

    /// <summary>
    /// Filled only through AddLocationToList and carried through RegisterState.
    /// </summary>
    private MobileList<WoundLocationGeneral> _lst = new MobileList<WoundLocationGeneral>();

    public IList<WoundLocationGeneral> Locations
    {
      get { return _lst; }
    }

    private WoundLocationArea()
    {
    }

    public WoundLocationArea(SafeDataReader dr)
    {
      _id = dr.GetGuid("Id");
      _title = dr.GetString("View");
    }

    protected override object GetIdValue()
    {
      return Id;
    }

    /// <summary>
    /// A WoundLocationGeneral is built from every row but kept only when no entry has the same
    /// Title, compared exactly; the row's detail then goes to the kept entry. Rows (Arm, Elbow)
    /// then (Arm, Wrist) leave one Arm holding Elbow and Wrist.
    /// </summary>
    public void AddLocationToList(SafeDataReader dr)
    {
      var item = new WoundLocationGeneral(dr);
      var loc = _lst.FirstOrDefault(x => x.Title == item.Title);
      if (loc == null)
      {
        _lst.Add(item);
        loc = item;
      }
      loc.AddLocationDetailToList(dr);
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_lst", ref _lst, getState);
      GetOrSet(info, "_title", ref _title, getState);
      GetOrSet(info, "_id", ref _id, getState);
    }
  }

  [Serializable]
  public class WoundLocationGeneral : ReadOnlyBase<WoundLocationGeneral>
  {
    private Guid _id;
    private string _title;

    public Guid Id
    {
      get { return _id; }
    }

    public string Title
    {
      get { return _title; }
    }

    private MobileList<WoundLocationDetails> _list = new MobileList<WoundLocationDetails>();

    public IList<WoundLocationDetails> Locations
    {
      get { return _list; }
    }
   
    private WoundLocationGeneral()
    {
    }

    private WoundLocationGeneral(string title)
    {
      _id = Guid.Empty;
      _title = title;
    }

    public WoundLocationGeneral(SafeDataReader dr)
    {
      _id= dr.GetGuid("Id");
      _title = dr.GetString("LocationGeneral");
    }

    /// <summary>
    /// Returns only the title, so formatting the object as text shows its title.
    /// </summary>
    public override string ToString()
    {
      return (_title);
    }


    protected override object GetIdValue()
    {
      return Id;
    }

    public void AddLocationDetailToList(SafeDataReader dr)
    {
      var item = new WoundLocationDetails(dr);
      // Rows with an empty or whitespace LocationDetail add no detail, so a general location can
      // end up with an empty Locations list.
      if (!string.IsNullOrWhiteSpace(item.Title))
      {
        Locations.Add(item);
      }
    }

    /// <summary>
    /// The stub has Guid.Empty as Id and no details, so every stub reports the same identity
    /// through GetIdValue.
    /// </summary>
    public static WoundLocationGeneral CreateStub(string title)
    {
      return (new WoundLocationGeneral(title));
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_list", ref _list, getState);
      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_title", ref _title, getState);
    }
  }

  [Serializable]
  public class WoundLocationDetails : ReadOnlyBase<WoundLocationDetails>
  {
    private Guid _id;
    private string _title;

    public Guid Id
    {
      get { return _id; }
    }

    public string Title
    {
      get { return _title; }
    }

    private WoundLocationDetails()
    {
    }

    public WoundLocationDetails(SafeDataReader dr)
    {
      _id = dr.GetGuid("Id");
      _title = dr.GetString("LocationDetail");
    }

    private WoundLocationDetails(string title)
    {
      _id = Guid.Empty;
      _title = title;
    }

    public override string ToString()
    {
      return (_title);
    }

    protected override object GetIdValue()
    {
      return Id;
    }


    /// <summary>
    /// Like the general stub: empty Id and the given title, not read from any row.
    /// </summary>
    public static WoundLocationDetails CreateStub(string title)
    {
      return (new WoundLocationDetails(title));
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_title", ref _title, getState);
    }
  }

  [Serializable]
  public class WoundLocationList : ValmenexHibernateROBusinessListBase<WoundLocationList, WoundLocationArea>
  {
    /// <summary>
    /// Carries no values, so Get always loads every non-deleted location.
    /// </summary>
    [Serializable]
    public class Criteria : MobileObject
    {
      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
      }
    }

    public static WoundLocationList Get()
    {
      return DataPortal.Fetch<WoundLocationList>(new Criteria());
    }

    protected void DataPortal_Fetch(Criteria criteria)
    {
      var sql = @"select [Id], [View], [LocationGeneral], [LocationDetail] from PatientWoundLocations WHERE IsDeleted = 0";


      // The finally block locks the list and restores change events even if the query fails.
      try
      {
        RaiseListChangedEvents = false;
        IsReadOnly = false;
        using (IDbConnection cn = DBMgr.GetDBConnection())
        {
          using (IDbCommand cmd = cn.CreateCommand())
          {

            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;
            // Keyed by area title, so rows sharing a View fold into the WoundLocationArea built
            // from the first of them; the area objects built from later rows are dropped after the
            // lookup.
            Dictionary<string, WoundLocationArea> dict = new Dictionary<string, WoundLocationArea>();

            using (var dr = new SafeDataReader(cmd.ExecuteReader()))
            {
              while (dr.Read())
              {
                var loc = new WoundLocationArea(dr);
                if (!dict.ContainsKey(loc.Title))
                {
                  dict.Add(loc.Title,loc);
                }
                loc = dict[loc.Title];
                loc.AddLocationToList(dr);
              }
            }
            // Areas join the list only after all rows are read, one for each dictionary entry.
            foreach (var keyValuePair in dict)
            {
              Add(keyValuePair.Value);
            }
          }
          cn.Close();
        }
      }
      finally
      {
        IsReadOnly = true;
        RaiseListChangedEvents = true;
      }
    }


    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }
  }
}
