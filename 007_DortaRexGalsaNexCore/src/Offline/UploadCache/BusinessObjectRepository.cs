/*
 * Passes items straight to the business layer rather than keeping them locally: GetItem fetches
 * through the data portal by identity, and SaveItem calls SaveNormal.
 */
namespace DortaRex.GalsaNex.Core.Offline.UploadCache
{
	using System;
	using DortaRex.GalsaNex.Core.CSLACore;

	public class BusinessObjectRepository : IRepository
   {
		#region "ISplitRepository Methods"
		public T GetItem<T, C>(Guid itemGuid, T defaultVal)
			where T : ISaveLocal<T>, new()
			where   C : ICachedItem
		{
			return DataPortal.Fetch<T>(new IdentityCriteria(typeof(T),itemGuid));
		}
		public T[] GetItems<T>()
			where T : ICachedItem
		{
			// No local store exists, so the array is always empty.
			return new T[0];
		}
		public T SaveItem<T>(T newItem, Guid itemGuid)
			where T : BusinessBase<T>, ISaveLocal<T>
		{
			return newItem.SaveNormal();
		}
		#endregion

	}

}
