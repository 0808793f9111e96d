/*
 * Keyed cache guarded by a lock, in which each value counts as present only for TimeoutSeconds
 * after it was last set. Expired entries stay stored but read as default(T).
 */
using System;
using System.Collections.Generic;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class TempCache<T>
  {
    private int _timeoutSeconds = 600;
    public int TimeoutSeconds
    {
      get
      {
        return _timeoutSeconds;
      }
      set
      {
        _timeoutSeconds = value;
      }
    }

    private Dictionary<string, Tuple<T, DateTime>> _values = new Dictionary<string, Tuple<T, DateTime>>();

    public T this[string key]
    {
      get
      {
        lock (_values)
        {
          if (_values.ContainsKey(key))
          {
            var value = _values[key];
            if (value != null)
            {
              // Example with the 600-second default: a value set at 10:00:00 is returned through
              // 10:09:59, and from 10:10:00 on the read gives default(T).
              if (value.Item2 > DateTime.Now.AddSeconds(-_timeoutSeconds))
              {
                return value.Item1;
              }
            }
          }
        }

        return default(T);

      }
      set
      {
        lock (_values)
        {
          _values[key] = new Tuple<T, DateTime>(value, DateTime.Now);
        }
      }
    }



  }
}
