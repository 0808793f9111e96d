/*
 * WCF service contract in which sessions are allowed but not required. Only BinarySyncRequest is
 * also exposed over web HTTP, as a GET at the BinarySyncRequest template with a wrapped JSON
 * response. Its ref Knowledge goes back to the caller with the reply, as does the ref
 * SyncStatistics of LogStatistics.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GalsaNex.Sync.Core
{
    [ServiceContract(SessionMode=SessionMode.Allowed)]
    public interface ISyncService
    {
      

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "BinarySyncRequest")]
        byte[] BinarySyncRequest(ref Knowledge knowledge);

        [OperationContract]
        void LogStatistics(ref SyncStatistics statistics);

        [OperationContract]
        string ConnectionTest();
        [OperationContract]
        string GetSettings();

        [OperationContract]
        string GetSetting(string key);

        [OperationContract]
        void SetSetting(string settingName, string value);

        [OperationContract]
        byte[] DownloadFile(string filename);

        [OperationContract]
        string[] GetSnapShotFileNames();

        [OperationContract]
        StatusCheckResult GetStatus();

    }
}
