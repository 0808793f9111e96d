/*
 * Remembers strings for a fixed number of seconds so callers can ask whether a value was seen
 * recently, matching case-insensitively with ordinal comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class TimedCache
  {
    private struct CacheItem
    {
      public string Name { get; set; }
      public DateTime TimeAdded { get; set; }
      public DateTime TimeToRemove { get; set; }
    }
    private List<CacheItem> _cachedItems = new List<CacheItem>();

    public TimedCache(int seconds = 60)
    {
      TimeOutSeconds = seconds;
    }

    public int TimeOutSeconds { get; set; }

    public void Add(string value)
    {
      // Each item's expiry is fixed when it is added, so changing TimeOutSeconds affects only
      // later additions. Adding the same value twice keeps two entries.
      _cachedItems.Add(new CacheItem() { Name = value, TimeAdded = DateTime.UtcNow, TimeToRemove = DateTime.UtcNow.AddSeconds(TimeOutSeconds) });
    }

    public void Clear()
    {
      _cachedItems = new List<CacheItem>();
    }

    private void Clean()
    {
      // Expired items are dropped only when IsCached runs, by rebuilding the list.
      _cachedItems = _cachedItems.Where(c => c.TimeToRemove > DateTime.UtcNow).ToList();
    }

    public bool IsCached(string value)
    {
      Clean();
      return _cachedItems.Any(c => c.Name.Equals(value, StringComparison.OrdinalIgnoreCase));
    }


  }
}
