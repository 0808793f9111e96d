using System;

using System.Diagnostics;
using System.IO;

using System.Data.SqlServerCe;
using System.Xml;
using System.Net;

namespace DortaRex.GalsaNex.Core
{
	/// <summary>
	/// Serves settings XML from three sources in priority order: the last fetched remote text, the
	/// saved local copy, then an empty &lt;Config/&gt; root.
	/// </summary>
	internal class AppConfigRemoteFetch
	{
		#region Event: ConfigReturned
		public event EventHandler ConfigReturned;
		#endregion

		private string _remoteUrl;
		private string _localFile;
		private string _remoteConfig;


		public AppConfigRemoteFetch(string remoteUrl, string localFile)
		{
			_remoteUrl = remoteUrl;
			_localFile = localFile;
		}


		/// <summary>
		/// Never returns null; a parse failure at one source falls through to the next.
		/// </summary>
		public XmlNode GetConfigRoot()
		{
			if (string.IsNullOrEmpty(_remoteConfig) == false)
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(_remoteConfig);
					return doc.DocumentElement;
				}
				catch (Exception)
				{
					//parsing the remote content failed, default to the local file
				}
			}


			// Use the local file copy because the URL has either not returned a value yet or not at all
			if (string.IsNullOrEmpty(_localFile) == false &&
				File.Exists(_localFile))
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(_localFile);
					return doc.DocumentElement;
				}
				catch (Exception)
				{
					//parsing the local file failed, default to the embedded defaults
				}
			}


			// Fallback to a default config.  If we could find none, then we need to use defaults that are embedded
			XmlDocument defaultDoc = new XmlDocument();
			defaultDoc.LoadXml("<Config/>");

			// Embedded defaults
			return defaultDoc.DocumentElement;
		}


		/// <summary>
		/// Returns at once; the response arrives on a thread pool callback and start-up errors are
		/// only traced.
		/// </summary>
		public void BeginFetch()
		{
			try
			{
				WebRequest rMain = WebRequest.Create(_remoteUrl);
				// Timeout is in milliseconds, so 10000 is ten seconds.
				rMain.Timeout = 10000;
				rMain.BeginGetResponse(new AsyncCallback(OnWebRequestComplete), rMain);
			}
			catch (Exception exErro)
			{
				Trace.WriteLine(exErro.ToString());
			}
		}


		private void OnWebRequestComplete(IAsyncResult result)
		{
			try
			{
				// Locking on the URL string serializes overlapping callbacks, so the field and the
				// local copy get one write at a time.
				lock (_remoteUrl)
				{
					WebRequest request = result.AsyncState as WebRequest;
					using (WebResponse response = request.EndGetResponse(result))
					using (Stream stream = response.GetResponseStream())
					using (StreamReader reader = new StreamReader(stream))
					{
						_remoteConfig = reader.ReadToEnd();
					}

					if (string.IsNullOrEmpty(_localFile) == false)
					{
						try
						{
							// A failed write keeps the earlier local copy; the in-memory text is
							// still used.
							File.WriteAllText(_localFile, _remoteConfig);
						}
						catch (Exception)
						{
						}
					}

					// Notify that we've got the remote settings
					if (this.ConfigReturned != null)
					{
						// Raised on the callback thread, not the caller's.
						this.ConfigReturned(this, new EventArgs());
					}
				}
			}
			catch (Exception ex)
			{
				// Failure to get the remote
				Trace.WriteLine(ex.ToString());
			}
		}


	}
}
