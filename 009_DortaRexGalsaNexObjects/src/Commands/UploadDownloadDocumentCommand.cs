using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class UploadDownloadDocumentCommand : CommandBase
	{

		/// <summary>
		/// Have to make it public to force this command to run on the server 
		/// </summary>
		/// <param name="docGuid"></param>
		/// <returns></returns>
		public static byte[] DownloadDocument(Guid docGuid)
		{
            return DataPortal.Execute(new UploadDownloadDocumentCommand
            {
                _download = true,
                _guid = docGuid
            })._data;
		}

		/// <summary>
		/// Have to make it public to force this command to run on the server
		/// </summary>
		/// <param name="docGuid"></param>
		/// <param name="data"></param>
		public static void UploadDocument(Guid docGuid, byte[] data)
		{
			DataPortal.Execute(new UploadDownloadDocumentCommand
			{
				_upload = true,
				_guid = docGuid,
				_data = data
			});

		}

		#region Fields

		// ReSharper disable FieldCanBeMadeReadOnly.Local

		private Guid _guid;
		private bool _upload;
		private bool _download;
		private byte[] _data;

		// ReSharper restore FieldCanBeMadeReadOnly.Local
		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_guid", ref _guid, getState);
			GetOrSet(info, "_upload", ref _upload, getState);
			GetOrSet(info, "_download", ref _download, getState);
			GetOrSet(info, "_data", ref _data, getState);
		}
		#endregion

		#region DataPortal

		protected override void DataPortal_Execute()
		{


			using (var conn = DBMgr.GetDBConnection())
			{

				// upload
				if (_upload)
				{
					using (var uploadCommand = conn.CreateCommand())
					{
						uploadCommand.CommandText = @"UPDATE tblDocumentAttachment SET Data = @Data, TimeStamp = GETDATE() WHERE GUID = @GUID";
						Database.BuildCommandParameters(uploadCommand,
						                                new object[]
						                                {
							                                "@Data", _data,
							                                "@GUID", _guid
						                                }, true);
						uploadCommand.ExecuteNonQuery();
					}
				}
			    


				// download
				if (_download)
				{
				    using (var downloadCommand = conn.CreateCommand())
				    {
				        downloadCommand.CommandText = @"SELECT Data, DATALENGTH(Data) FROM tblDocumentAttachment WITH (NOLOCK) WHERE GUID = @GUID";
                        Database.BuildCommandParameters(downloadCommand,
                                                        new object[] { "@GUID", _guid }, true);
                        using (var dr = downloadCommand.ExecuteReader())
				        if (dr.Read())
						{
							if (!(dr.GetValue(0) is DBNull))
							{
								var length = dr.GetInt32(1);
								_data = new Byte[length];
								dr.GetBytes(0,0,_data,0,length);
							}
						}
				    }
				}


			}
		}

		#endregion
	}
}
