/*
 * Stores message text as files in a "MessageCache" folder beside the executing assembly, then
 * lists, finds, reads and deletes them. Each file name is a millisecond timestamp, an underscore,
 * an id and an extension, so a file can be found again by id alone, by its name or by its full
 * path. The members that touch the folder resolve it and create it on first use.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class MessageCache
  {

    private static string _cacheDirectory = "";
    private static void InializeCacheDirectory()
    {
      if (String.IsNullOrEmpty(_cacheDirectory))
      {
        string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        if (dir != null)
        {
          _cacheDirectory = Path.Combine(dir, "MessageCache");
          if (!Directory.Exists(_cacheDirectory))
          {
            Directory.CreateDirectory(_cacheDirectory);
          }
        }
      }
    }

    /// <summary>
    /// Ids start from the number of minutes elapsed since the fixed date in the code, counted when
    /// the type loads. They are incremented before each read, so the first id is one above that
    /// minute count.
    /// </summary>
    private static long _msgId = (long)DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalMinutes;
    public static string NextId
    {
      get
      {
        return $"{++_msgId}";
      }
    }

    public static FileInfo[] GetCachedFiles(string extension = "hl7")
    {
      InializeCacheDirectory();

      DirectoryInfo i = new DirectoryInfo(_cacheDirectory);
      // Files are sorted by last write time, ascending, so the oldest cached message comes first.
      return i.GetFiles("*." + extension, SearchOption.TopDirectoryOnly).OrderBy(f => f.LastWriteTimeUtc).ToArray();
    }

    public static int GetCacheFileCount(string extension = "hl7")
    {
      InializeCacheDirectory();
      return Directory.GetFiles(_cacheDirectory, "*." + extension, SearchOption.TopDirectoryOnly).Length;
    }

    public static string Add(string content, string id = "", string extension = "hl7")
    {
      InializeCacheDirectory();
      if (String.IsNullOrEmpty(id))
      {
        id = NextId;
      }

      // Example: Add(text, "42") writes a file whose name ends in "_42.hl7" and returns its full
      // path, which GetCachedFileByIdOrFileName("42") later finds.
      string filename = Path.Combine(_cacheDirectory, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + id + "." + extension);
      File.WriteAllText(filename, content);
      return filename;

    }

    /// <summary>
    /// Lookup order is a name ending in "_" + id + extension, then an exact full-path match, then
    /// an exact file-name match; only the first check uses the extension. A null or empty id is
    /// returned unchanged; no match or an error returns an empty string.
    /// </summary>
    public static string GetCachedFileByIdOrFileName(string id, string extension = "hl7")
    {
      if (String.IsNullOrEmpty(id)) return id;
      InializeCacheDirectory();

      try
      {
        var allFiles = Directory.GetFiles(_cacheDirectory, "*.*", SearchOption.TopDirectoryOnly);
        var foundFile = allFiles.FirstOrDefault(f => f.EndsWith("_" + id + "." + extension));
        if (foundFile != null)
        {
          return foundFile;
        }

        foundFile = allFiles.FirstOrDefault(f => f.Equals(id));
        if (foundFile != null)
        {
          return foundFile;
        }

        foundFile = allFiles.FirstOrDefault(f => Path.GetFileName(f)?.Equals(id) == true);
        if (foundFile != null)
        {
          return foundFile;
        }

      }
      catch
      {

      }

      return string.Empty;

    }

    /// <summary>
    /// A file that is not found and any delete error are both ignored.
    /// </summary>
    public static void DeleteCachedFileByIdOrFileName(string id, string extension = "hl7")
    {
      if (String.IsNullOrEmpty(id)) return;

      string cachedFileName = GetCachedFileByIdOrFileName(id, extension);
      if (!String.IsNullOrEmpty(cachedFileName))
      {
        try
        {
          File.Delete(cachedFileName);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// A missing file yields an empty string, while read errors propagate to the caller.
    /// </summary>
    public static string GetFileContent(string filename)
    {
      try
      {
        if (File.Exists(filename))
        {
          return File.ReadAllText(filename);
        }
      }
      catch
      {
        throw;
      }

      return string.Empty;
    }
  }
}
