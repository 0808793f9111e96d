using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class GetSyncParametersCommand : CommandBase
	{

		private int _maxSyncDelayMinutes = 20;

		#region Properties

		// ReSharper disable ConvertToAutoProperty
		public string User { get { return _user; } }
		public string Auth { get { return _auth; } }
		/// <summary>
		/// The maximum sync delay in minutes; 20 when no positive value is configured
		/// </summary>
		public int MaxSyncDelayMinutes { get { return (_maxSyncDelayMinutes <= 0 ? 20 : _maxSyncDelayMinutes); } }
		[Obsolete("WCF Services will be removed in a future version, Use the UrlRestFul property")]
		public string Url { get { return _url; } }
		public string UrlRestFul { get { return _urlRestFul; } }

		private string _user;
		private string _auth;
		private string _url;
		private string _urlRestFul;
		// ReSharper restore ConvertToAutoProperty

		#endregion

		#region Constructors

		// ReSharper disable UnusedMember.Local
		public GetSyncParametersCommand()
			// ReSharper restore UnusedMember.Local
		{ /* require use of factory methods */ }

		#endregion

		#region Public Static Methods

		public static GetSyncParametersCommand GetParams()
		{
			return DataPortal.Execute(new GetSyncParametersCommand());
		}

		#endregion

		#region DataPortal

		/// <summary>
		/// runs on the server and returns the object
		/// </summary>
		protected override void DataPortal_Execute()
		{
            _user = AppConfig.GetConfigValue("Offline", "SyncUser", "", false);
            _auth = AppConfig.GetConfigValue("Offline", "SyncAuth", "", false);
            _url = AppConfig.GetConfigValue("Offline", "SyncUrl", "", false);
            _urlRestFul = AppConfig.GetConfigValue("Offline", "SyncUrlRestFul", "", false);
			int.TryParse(AppConfig.GetConfigValue("Offline", "MaxSyncDelayMinutes", "20", false), out _maxSyncDelayMinutes);
		}

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_user", ref _user, getState);
			GetOrSet(info, "_auth", ref _auth, getState);
			GetOrSet(info, "_url", ref _url, getState);
			GetOrSet(info, "_urlRestFul", ref _urlRestFul, getState);
			GetOrSet(info, "_maxSyncDelayMinutes", ref _maxSyncDelayMinutes, getState);
		}
		#endregion
	}
}
