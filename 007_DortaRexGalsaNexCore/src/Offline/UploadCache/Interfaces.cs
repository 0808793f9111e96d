using System;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Offline.UploadCache
{
    /// <summary>
    /// A row of the upload cache: the XML-serialized form of (part of) a business object saved
    /// while offline.
    /// </summary>
    public interface ICachedItem
    {
        Guid GUID { get; set; }
        Guid FilterGUID { get; }
        int Version { get; }
        bool IsNew { get; }
        bool IsReadOnly { get; }
    }

    /// <summary>
    /// A business object that can be saved into the upload cache and read back from it.
    /// </summary>
    public interface ISaveLocal<T>
    {
        ICachedItem[] ToLocalItemCache();
        T FromLocalItemCache(ICachedItem item);
        T SaveNormal();
    }

    /// <summary>
    /// Where business objects are saved: the data portal, or the local upload cache.
    /// </summary>
    public interface IRepository
    {
        T GetItem<T, C>(Guid itemGuid, T defaultVal)
            where T : ISaveLocal<T>, new()
            where C : ICachedItem;

        T[] GetItems<T>() where T : ICachedItem;

        T SaveItem<T>(T newItem, Guid itemGuid) where T : BusinessBase<T>, ISaveLocal<T>;
    }

    /// <summary>
    /// A local repository whose items are uploaded to the server by a sync.
    /// </summary>
    public interface ISplitRepository : IRepository
    {
        string LastSyncStatus { get; }
        bool LastSyncSuccess { get; }
        int LastUploadCount { get; }
        DateTime LastSyncDate { get; }
        bool CurrentlySyncing { get; }
        int PendingUpdates { get; }
        void StartSync();
        void ClearUploadedItems();
        bool RepairDatabase();
        void ResetDatabase(bool backupExisting, bool throwException);
    }

    /// <summary>
    /// The command that uploads cached items: items are added, Execute sends them and returns, by
    /// class name and item GUID, the server's answer ("SUCCESS..." or the error).
    /// </summary>
    public interface IUpdateCommand
    {
        void AddItem(string typeName, Guid guid, string data, int generation, string status);
        MobileDictionary<string, MobileDictionary<Guid, string>> Execute();
    }
}
