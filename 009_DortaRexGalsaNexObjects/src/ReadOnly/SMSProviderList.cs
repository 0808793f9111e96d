/*
 * Fetches the SMS providers as a read-only list by passing DataPortal.Fetch a ListCriteria that
 * carries this list's type; no fetch method is declared in this class.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class SMSProviderList : 
		ValmenexHibernateROBusinessListBase<SMSProviderList, SMSProviderInfo>, INoAuthRequired
	{

		private SMSProviderList()
		{}
		public static SMSProviderList Get()
		{
			return DataPortal.Fetch<SMSProviderList>(new ListCriteria(typeof(SMSProviderList)));
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}
	}
}
